/*
 * Holds the shapes for order stock results. ResponseStockOrder wraps a message, a success flag and
 * an OrderDataIndex with the order's totals, points, store, purchase type, payment, receipt and
 * line items. NewCalculationTypePurchase holds a net amount together with its lines. Both line
 * lists use SessionPurchaseDetail from the Request namespace, and both are null until assigned.
 */
using MLM.Entities.Request;

namespace MLM.Entities
{
	public class OrderDataIndex
    {
        public double GrossAmount { get; set; }
        public double NetAmount { get; set; }
        public double RealPoints { get; set; }
        public double PromotionPoints { get; set; }
        public int StoreId { get; set; }
        public int TypePurchaseId { get; set; }
        public string TypePayment { get; set; }
        public string Receipt { get; set; }
        public string TypeDocumentReceipt { get; set; }
        public int Quantity { get; set; }
        public List<SessionPurchaseDetail> purchaseDetail { get; set; }
    }

    public class ResponseStockOrder
    {
        public string message { get; set; }
        public bool isSuccess { get; set; }
        public OrderDataIndex orderData { get; set; }
    }


    public class NewCalculationTypePurchase
    {
        public double netAmount { get; set; }
        public List<SessionPurchaseDetail> purchaseDetail { get; set; }
    }
}
