/*
 * Holds the purchases seen by a wholesale store, as PurchasesByWholesale rows paged by
 * GetPurchaseByWholesalePagination.
 */
namespace MLM.Entities
{
	public class PurchasesByWholesale 
    {
        /// <summary>
        /// Has the same fields as PurchasesForAdmin minus Voucher, with ids as strings and dates
        /// split from times. The two are separate types, so a change to one is not reflected in the
        /// other.
        /// </summary>
        public string PurchaseId { get; set; }
        public string RegistrationDate { get; set; }
        public string RegistrationTime { get; set; }
        public string PaymentDate { get; set; }
        public string PaymentTime { get; set; }
        public string UserId { get; set; }
        public string Names { get; set; }
        public string LastName { get; set; }
        public double NetAmount { get; set; }
        public double RealPoints { get; set; }
        public double PromotionPoints { get; set; }
        public string NameTypePurchase { get; set; }
        public string StoreName { get; set; }
        public string TypePayment { get; set; }
        public string StatusPurchase { get; set; }
        public string ShippingStatus { get; set; }
    }

    public class GetPurchaseByWholesalePagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<PurchasesByWholesale> PurchasesByWholesale { get; set; }
    }
}
