/*
 * Pairs a department id with its description, with no logic.
 */
namespace MLM.Entities
{
	public class Department 
    {
        public int DepartmentId { get; set; }
        public string Description { get; set; }
    }
}
