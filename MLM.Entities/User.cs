/*
 * Holds the user shapes. UserProfile carries personal, location, bank and store fields, and
 * ResponseSaveUser carries the saved id and outcome. UpdatePassword carries the current and new
 * password, InformationWholesaleProfile carries a store's contact and bank data, and Users is
 * empty. Only BirthDateString has logic.
 */
namespace MLM.Entities
{
	public class Users 
    {
	}

	public class UserProfile 
    {
        public string UserName { get; set; }
        public string TypeDocument { get; set; }
        public string Document { get; set; }
        public string Names { get; set; }
        public string LastName { get; set; }
        public string Mail { get; set; }
        public string Address { get; set; }
        public int CountryId { get; set; }
        public int DepartmentId { get; set; }
        public int ProvinceId { get; set; }
        public int DistrictId { get; set; }
        public string Phone { get; set; }
        public string Ubigeo { get; set; }
        public DateTime BirthDate { get; set; }
        /// <summary>
        /// Returns BirthDate as day/month/year text, or an empty string when that text equals the
        /// default date. With '/' as the current culture's date separator, a BirthDate never set
        /// stays at 01/01/0001 and returns "", while 15 March 1990 returns 15/03/1990.
        /// </summary>
        public string BirthDateString 
        {
            get
            {
                return BirthDate.ToString("dd/MM/yyyy") != "01/01/0001"
                    ? BirthDate.ToString("dd/MM/yyyy")
                    : ""; 
            }
            // Assigned values are discarded, so the property always reads from BirthDate whatever
            // is written to it.
            set { }
        }
        public string ProfilePicture { get; set; }
        public string RecognitionName { get; set; }
        public string Bank { get; set; }
        public string BankAccount { get; set; }
        public string DrawOffCount { get; set; }
        public string InterbankAccount { get; set; }
        public string HolderName { get; set; }
        public string Ruc { get; set; }
        /// <summary>
        /// StoreId is nullable, unlike the other ids here, so "no store" (null) stays distinct from
        /// 0.
        /// </summary>
        public int? StoreId { get; set; }
    }

    public class ResponseSaveUser 
    { 
        public int UserId { get; set; }
        public string Message { get; set; }
        public bool Status { get; set; }
    }

    public class UpdatePassword 
    {
        public string UserName { get; set; }
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
    }

    public class InformationWholesaleProfile
    {
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Mail { get; set; }
        public string DelegateName { get; set; }
        public string RUC { get; set; }
        public string Bank { get; set; }
        public string BankAccount { get; set; }
        public string InterbankAccount { get; set; }
    }
}
