/*
 * Holds three commission totals as doubles: history, current, and the amount still to be
 * collected.
 */
namespace MLM.Entities
{
	public class CommissionWholesaleByViewStore
    {
        public double HistoryCommission { get; set; }
        public double CurrentCommission { get; set; }
        public double CommissionToBeCollected { get; set; }
    }
}
