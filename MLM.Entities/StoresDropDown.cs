/*
 * Pairs a store id with its name, with no logic.
 */
namespace MLM.Entities
{
	public class StoresDropDown 
    {
        public int StoreId { get; set; }
        public string StoreName { get; set; }
    }
}
