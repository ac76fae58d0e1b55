/*
 * AvailableBalanceForAdmin pairs a store's id and name with an amount.
 * GetAvailableBalanceForAdminPagination wraps a list of these rows with the page number, page
 * count and page size.
 */
namespace MLM.Entities
{
	public class AvailableBalanceForAdmin 
    {
        public int AvailableBalanceId { get; set; }
        public int StoreId { get; set; }
        public double Amount { get; set; }
        public string StoreName { get; set; }
    }

    public class GetAvailableBalanceForAdminPagination
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<AvailableBalanceForAdmin> AvailableBalanceForAdmin { get; set; }
    }

}
