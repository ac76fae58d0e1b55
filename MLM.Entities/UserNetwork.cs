/*
 * Holds one user's network data. UserNetwork holds ids, point figures, names, range and counts,
 * NetworkFeedByUser holds entrepreneur counts, and NetworkDataByUser pairs one of each.
 */
namespace MLM.Entities
{
	public class UserNetwork 
    {
        public int UserId { get; set; }
        /// <summary>
        /// PatronId and UplineId are separate properties, so a user's patron and upline can differ.
        /// Both are plain ints that stay 0 when unset.
        /// </summary>
        public int PatronId { get; set; }
        public int UplineId { get; set; }
        public double PP { get; set; }
        public double VP { get; set; }
        public double VPA { get; set; }
        public double Elite { get; set; }
        public double VR { get; set; }
        public double VG { get; set; }
        public double VQ { get; set; }
        public string Phone { get; set; }
        public string Names { get; set; }
        public string Range { get; set; }
        public string MaximumRange { get; set; }
        public int NetworkQuantity { get; set; }
        public int Arm { get; set; }
    }

    public class NetworkFeedByUser
    {
        /// <summary>
        /// Nothing here ties TotalEntrepreneurs to the sum of the other three counts.
        /// </summary>
        public int TotalEntrepreneurs { get; set; }
        public int ActiveEntrepreneurs { get; set; }
        public int NewEntrepreneurs { get; set; }
        public int InactiveEntrepreneurs { get; set; }
    }

    public class NetworkDataByUser 
    {
        public UserNetwork userNetwork { get; set; }
        public NetworkFeedByUser networkFeed { get; set; }
    }
}
