/*
 * Holds the store inventory shapes for admins. StoreInventoryForAdmin rows, with store id, name
 * and active flag, are paged by GetStoreInventoryForAdminPagination. DetailStoreInventoryAdmin
 * product rows are paged by GetDetailStoreInventoryForAdminPagination. StoreInventory itself
 * declares no members.
 */
namespace MLM.Entities
{
	public class StoreInventory
    {
    }

    public class GetStoreInventoryForAdminPagination
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<StoreInventoryForAdmin> StoreInventoryForAdmin { get; set; }
    }

    public class StoreInventoryForAdmin
    {
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public bool Active { get; set; }
    }

    public class GetDetailStoreInventoryForAdminPagination
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<DetailStoreInventoryAdmin> DetailStoreInventoryForAdmin { get; set; }
    }

    public class DetailStoreInventoryAdmin
    {
        public int StoreInventoryId { get; set; }
        public string ProductName { get; set; }
        public string ImageName { get; set; }
        /// <summary>
        /// FreeStock is a flag kept beside Quantity, and nothing here links the two.
        /// </summary>
        public bool FreeStock { get; set; }
        public int Quantity { get; set; }
    }
}
