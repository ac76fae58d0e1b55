/*
 * One line of a wholesale order, holding the product id, quantity, display name and image, and its
 * gross and net subtotals.
 */
namespace MLM.Entities
{
	public class OrderWholesaleDetail 
    {
        public int ProductId { get; set; }
        public int Quantity { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
        public double SubtotalGrossAmount { get; set; }
        public double SubtotalNetAmount { get; set; }
    }
}
