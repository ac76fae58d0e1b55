/*
 * Holds a district's id and description, plus the ProvinceId that links it to a Province.
 */
namespace MLM.Entities
{
	public class District 
    {
        public int DistrictId { get; set; }
        public int ProvinceId { get; set; }
        public string Description { get; set; }
    }
}
