/*
 * TypePayment and TypePaymentForEditPurchase hold the same id and description pair, but as
 * distinct types.
 */
namespace MLM.Entities
{
	public class TypePayment 
    {
        public int TypePaymentId { get; set; }
        public string Description { get; set; }
    }

    public class TypePaymentForEditPurchase 
    {
        public int TypePaymentId { get; set; }
        public string Description { get; set; }
    }
}
