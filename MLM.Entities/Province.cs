namespace MLM.Entities
{
	public class Province 
    {
        public int ProvinceId { get; set; }
        /// <summary>
        /// DepartmentId links each province to its parent, which lets provinces be filtered by the
        /// chosen department.
        /// </summary>
        public int DepartmentId { get; set; }
        public string Description { get; set; }
    }
}
