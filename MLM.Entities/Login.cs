/*
 * Carries the user data tied to a login: id, document, names, last name and client type.
 */
namespace MLM.Entities
{
	public class Login 
    {
        public int UserId { get; set; }
        public string Document { get; set; }
        public string Names { get; set; }
        public string LastName { get; set; }
        public string TypeClient { get; set; }
    }
}
