/*
 * Holds the shapes for a user's purchase history: PurchasesByUser rows and their
 * DetailPurchaseByPurchase lines. Each is paged by its own class with page, page count and size.
 */
namespace MLM.Entities
{
	public class GetPurchasesByUserPagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<PurchasesByUser> PurchasesByUsers { get; set; }
    }

	public class PurchasesByUser 
    {
        public int PurchaseId { get; set; }
        public double NetAmount { get; set; }
        public double RealPoints { get; set; }
        public double PromotionPoints { get; set; }
        public string StoreName { get; set; }
        public string StatusPurchase { get; set; }
        public string TypePurchase { get; set; }
        public string Receipt { get; set; }
        public string TypeDocumentReceipt { get; set; }
        public string TypePayment { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// The admin rows split date and time into strings, but this row keeps one DateTime, which
        /// is DateTime.MinValue when never set.
        /// </summary>
        public DateTime CreationTime { get; set; }
    }

	public class DetailPurchaseByPurchase 
    {
        public double SubtotalNetAmount { get; set; }
        /// <summary>
        /// Each line carries two point subtotals, network and plain, alongside its net amount.
        /// Nothing here derives one from another.
        /// </summary>
        public double SubtotalPointsNetwork { get; set; }
        public double SubtotalPoints { get; set; }
        public int Quantity { get; set; }
        public string ImageName { get; set; }
        public string ProductName { get; set; }
    }

    public class GetDetailPurchaseByPurchasePagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<DetailPurchaseByPurchase> DetailPurchaseByPurchases { get; set; }
    }
}
