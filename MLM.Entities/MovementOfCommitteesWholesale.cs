/*
 * Models wholesale movements in two shapes. SaveMovementOfCommitteesWholesale carries a full
 * record, including its audit times and user ids. MovementOfCommitteesWholesaleForUser is the
 * lighter row shown to a user, and GetMovementOfCommitteesWholesalePagination pages those rows
 * with page, page count and size.
 */
namespace MLM.Entities
{
	public class SaveMovementOfCommitteesWholesale 
    {
        public int StoreId { get; set; }
        public string TypeOfMovement { get; set; }
        public string Concept { get; set; }
        public string Receipt { get; set; }
        public string FileName { get; set; }
        public double Amount { get; set; }
        public string Status { get; set; }
        public string Observation { get; set; }
        /// <summary>
        /// Nothing here assigns these times, so a record built without setting them carries
        /// DateTime.MinValue in both.
        /// </summary>
        public DateTime CreationTime { get; set; }
        public DateTime LastModifierTime { get; set; }
        public int CreationUser { get; set; }
        public int LastModifierUser { get; set; }
    }

    public class GetMovementOfCommitteesWholesalePagination 
    {
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public int Size { get; set; }
        public List<MovementOfCommitteesWholesaleForUser> MovementOfCommitteesWholesaleForUser { get; set; }
    }

    /// <summary>
    /// Keeps the descriptive fields and the creation time, but drops the store id, the last
    /// modification time and both user ids of the save shape.
    /// </summary>
    public class MovementOfCommitteesWholesaleForUser 
    {
        public string TypeOfMovement { get; set; }
        public string Concept { get; set; }
        public string Receipt { get; set; }
        public string FileName { get; set; }
        public double Amount { get; set; }
        public string Status { get; set; }
        public string Observation { get; set; }
        public DateTime CreationTime { get; set; }

    }
}
