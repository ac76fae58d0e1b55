/*
 * Package and PackageDropDown hold the same id and name pair but are distinct types, so converting
 * between them needs a copy.
 */
namespace MLM.Entities
{
	public class Package 
    {
        public int PackageId { get; set; }
        public string NamePackage { get; set; }
    }

    public class PackageDropDown
    {
        public int PackageId { get; set; }
        public string NamePackage { get; set; }
    }
}
