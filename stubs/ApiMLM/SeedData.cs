// Part of the stand-in for ApiMLM: the shape of seed.json and of the data it keeps in memory.
using MLM.Entities;
using MLM.Entities.Request;

namespace ApiMLM
{
    public class SeedData
    {
        public List<StubUser> Users { get; set; }
        public List<Department> Departments { get; set; }
        public List<Province> Provinces { get; set; }
        public List<District> Districts { get; set; }
        public List<ProductStore> Products { get; set; }
        public List<AvailableBalanceForAdmin> Stores { get; set; }
        public List<TypePurchases> TypePurchases { get; set; }
        public List<TypePayment> TypePayments { get; set; }
        public List<NetworkPeriodForMLM> NetworkPeriods { get; set; }
        public List<ComissionPeriodForComission> CommissionPeriods { get; set; }
        public List<PackageDropDown> Packages { get; set; }
        public List<StubPurchase> Purchases { get; set; }
        public List<StubWholesaleOrder> WholesaleOrders { get; set; }
        public List<StubCommission> Commissions { get; set; }
        public List<SaveMovementOfCommitteesWholesale> Movements { get; set; }
        public List<StubInventory> Inventory { get; set; }
    }

    /// <summary>
    /// A user: his profile (whose UserName is his login), his row in the sponsor tree, whether the
    /// network counts him as active or new, and the purchase types he may use.
    /// </summary>
    public class StubUser
    {
        public int UserId { get; set; }
        public string Password { get; set; }
        public string TypeClient { get; set; }
        public bool Active { get; set; }
        public bool New { get; set; }
        public List<int> TypePurchaseIds { get; set; }
        public UserProfile Profile { get; set; }
        public UserNetwork Network { get; set; }
    }

    /// <summary>
    /// A stored purchase: the posted RequestPurchases, with the fields that the server sets.
    /// </summary>
    public class StubPurchase : RequestPurchases
    {
        public int PurchaseId { get; set; }
        public string StatusPurchase { get; set; }
        public string ShippingStatus { get; set; }
        public string ImageUrl { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime? PaymentTime { get; set; }
    }

    public class StubWholesaleOrder : OrderWholesaleHistorical
    {
        public int StoreId { get; set; }
    }

    /// <summary>
    /// A commission that a store earned in one commission period.
    /// </summary>
    public class StubCommission
    {
        public int StoreId { get; set; }
        public int CommissionPeriodId { get; set; }
        public double Amount { get; set; }
    }

    public class StubInventory
    {
        public int StoreInventoryId { get; set; }
        public int StoreId { get; set; }
        public int ProductId { get; set; }
        public int Quantity { get; set; }
        public bool FreeStock { get; set; }
    }
}
