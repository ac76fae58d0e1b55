/*
 * Holds two result shapes for a stock check. CalulatedStock carries a message, a success flag and
 * a SessionPurchase from the Request namespace. ResponseStock carries the recalculated net amount,
 * subtotal and quantity, plus an amountExceeded flag.
 */
using MLM.Entities.Request;

namespace MLM.Entities
{
	public class CalulatedStock 
    {
        public string message { get; set; }
        public bool isSuccess { get; set; }
        public SessionPurchase sessionPurchase { get; set; }

    }

	public class ResponseStock 
    { 
        public bool isSuccess { get; set; }
        public string message { get; set; }
        public double netAmount { get; set; }
        public double newSubtotalAmount { get; set; }
        public double quantity { get; set; }
        public bool amountExceeded { get; set; }
    }

}
