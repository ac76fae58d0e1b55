/*
 * Holds the purchase type shapes. TypePurchases carries points and price thresholds, a discount
 * and timestamps, and TypePurchasesForEditPurchase keeps only the id and name.
 * TypePurchaseWholesaleForOrder adds a discount and a minimum amount, and
 * ResponseOnchangeTypePurchase wraps a NewCalculationTypePurchase.
 */
namespace MLM.Entities
{
	public class TypePurchases
    {
        public int TypePurchaseId { get; set; }
        public string NameTypePurchase { get; set; }
        public double PointsToPurchase{ get; set; }
        public double PriceToPurchase { get; set; }
        /// <summary>
        /// Discount is a bare double, and nothing here fixes whether it is a percentage or an
        /// amount.
        /// </summary>
        public double Discount { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastModifyTime { get; set; }
    }

    public class TypePurchasesForEditPurchase 
    {
        public int TypePurchaseId { get; set; }
        public string NameTypePurchase { get; set; }
    }

    public class TypePurchaseWholesaleForOrder 
    {
        public int TypePurchaseWholesaleId { get; set; }
        public string NameTypePurchase { get; set; }
        public double Discount { get; set; }
        public double MinimumAmount { get; set; }
    }

    public class ResponseOnchangeTypePurchase
    {
        public NewCalculationTypePurchase newCalculationTypePurchase { get; set; }
    }
}
