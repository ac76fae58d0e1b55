namespace MLM.Entities
{
	/// <summary>
	/// This type pairs a network period id with its name for period selection.
	/// </summary>
	public class NetworkPeriodForMLM 
    {
        public int NetworkPeriodId { get; set; }
        public string PeriodName { get; set; }
    }
}
