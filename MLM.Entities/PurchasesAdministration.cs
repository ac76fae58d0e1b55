/*
 * Holds the purchase shapes for administration. PurchasesForAdmin rows are paged by
 * GetPurchaseForAdminPagination. For editing, EditPurchaseAdmin carries one purchase's header
 * fields together with a page of its PurchaseDetailAdmin lines. The Purchase class declares no
 * members.
 */
using System.Collections.Generic;

namespace MLM.Entities
{
	public class Purchase 
    {
	}

	public class GetPurchaseForAdminPagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<PurchasesForAdmin> PurchaseForAdmin { get; set; }
    }

    public class PurchasesForAdmin 
    {
        /// <summary>
        /// PurchaseId and UserId are strings in this row, while EditPurchaseAdmin and
        /// PurchaseDetailAdmin type PurchaseId as int. Matching a listed row to its edit view
        /// therefore needs a conversion.
        /// </summary>
        public string PurchaseId { get; set; }
        /// <summary>
        /// Registration and payment moments arrive as separate date and time strings, and nothing
        /// here parses or validates them.
        /// </summary>
        public string RegistrationDate { get;set;}
        public string RegistrationTime { get;set;}
        public string PaymentDate { get;set;}
        public string PaymentTime { get;set;}
        public string UserId { get;set;}
        public string Names { get;set;}
        public string LastName { get;set;}
        public double NetAmount { get;set;}
        public double RealPoints { get;set;}
        public double PromotionPoints { get;set;}
        public string NameTypePurchase { get;set;}
        public string StoreName { get;set;}
        public string TypePayment { get;set;}
        public string StatusPurchase { get; set; }
        public string ShippingStatus { get; set; }
        public string Voucher { get;set;}
    }

    #region :: Edit Purchase ::

    public class EditPurchaseAdmin 
    {
        public int PurchaseId { get; set; }
        public string CreationTime { get; set; }
        public double RealPoints { get; set; }
        public double PromotionPoints { get; set; }
        public int TypePurchaseId { get; set; }
        public int StoreId { get; set; }
        public string TypePayment { get; set; }
        public string StatusPurchase { get; set; }
        public string ShippingStatus { get; set; }
        /// <summary>
        /// Holds a page of the purchase's lines nested inside the header. Unlike the list in Order,
        /// no constructor creates it, so it is null until assigned.
        /// </summary>
        public GetPurchaseDetailForAdminPagination PurchaseDetailPagination { get; set; }
    }

    public class GetPurchaseDetailForAdminPagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<PurchaseDetailAdmin> PurchaseDetailForAdmin { get; set; }
    }

    public class PurchaseDetailAdmin 
    {
        public int PurchaseId { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
        public int Quantity { get; set; }
        public double SubtotalNetAmount { get; set; }
        public double SubtotalPoints { get; set; }
        public double SubtotalPointsNetwork { get; set; }
    }

    #endregion :: Edit Purchase ::
}
