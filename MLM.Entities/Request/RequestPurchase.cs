/*
 * Request bodies for the purchase calls. A purchase is a SessionPurchase, whose fields come from
 * OrderDataIndex, with the buyer's UserId added in RequestPurchases, and its lines are product ids
 * with quantities. Each of the other types names a user, a purchase or a product search, and most
 * carry Page and Size for one page of rows; the rest are the admin update and the report period.
 */
namespace MLM.Entities.Request
{
    /// <summary>
    /// The purchase being put together in the session, with its lines in purchaseDetail.
    /// </summary>
    public class SessionPurchase : OrderDataIndex
    {
    }

    /// <summary>
    /// One line of a purchase, the element type of purchaseDetail as the tests build it: the
    /// product is named by id only, so prices and points are not sent with it.
    /// </summary>
    public class SessionPurchaseDetail
    {
        public int ProductId { get; set; }
        public int Quantity { get; set; }
    }

    public class RequestPurchases : SessionPurchase
    {
        public int UserId { get; set; }
    }

    public class UserIdByTypePurchases
    {
        public int UserId { get; set; }
    }

    public class RequestProductByNamePagination
    {
        public string ProductName { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestPurchasesByUser
    {
        public int UserId { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestDetailPurchasesByPurchase
    {
        public int PurchaseId { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestDeletePurchase
    {
        public int PurchaseId { get; set; }
    }

    /// <summary>
    /// ImageUrl is the file name of the deposit voucher, as in PurchasesByUser.ImageUrl.
    /// </summary>
    public class RequestPaymentDeposit
    {
        public int PurchaseId { get; set; }
        public string ImageUrl { get; set; }
    }

    public class RequestPurchaseId
    {
        public int PurchaseId { get; set; }
    }

    public class RequestEditPurchaseAndDetail
    {
        public int PurchaseId { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestPurchaseForAdmin
    {
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestUpdatePurchaseAdmin
    {
        public int PurchaseId { get; set; }
        /// <summary>
        /// The admin edit names the purchase type and payment type by id, but gives the status as
        /// free text.
        /// </summary>
        public int TypePurchaseId { get; set; }
        public int TypePaymentId { get; set; }
        public string StatusPurchase { get; set; }
    }

    public class RequestPurchaseForReport
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
