/*
 * Carries a store's id and name, and an amount, for a wholesale login.
 */
namespace MLM.Entities
{
	public class LoginWholesale
    {
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public double Amount { get; set; }
    }
}
