/*
 * Pairs a commission period's id with its display name, with no logic.
 */
namespace MLM.Entities
{
	public class ComissionPeriodForComission 
    {
        public int CommissionPeriodId { get; set; }
        public string PeriodName { get; set; }
    }
}
