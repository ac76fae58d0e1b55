/*
 * Request bodies for a store's wholesale views: the store key alone, the paged order history,
 * inventory and commission movements, the admin's paged balance list, and a store's commission in
 * one period. A withdrawal is saved by reusing SaveMovementOfCommitteesWholesale unchanged.
 */
namespace MLM.Entities.Request
{
    public class RequestStoreId
    {
        public int StoreId { get; set; }
    }

    public class RequestOrderWholesaleByStore
    {
        public int StoreId { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestDetailStoreInventoryForAdmin
    {
        public int StoreId { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestAvailableBalanceForAdmin
    {
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestCommissionWholesaleByViewStore
    {
        public int StoreId { get; set; }
        public int CommissionPeriodId { get; set; }
    }

    public class RequestMovementOfCommitteesWholesaleForUser
    {
        public int StoreId { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }

    public class RequestSaveMovementOfCommitteesWholesaleByUser : SaveMovementOfCommitteesWholesale
    {
    }
}
