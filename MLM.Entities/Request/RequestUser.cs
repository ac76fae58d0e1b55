namespace MLM.Entities.Request
{
    public class RequestGetUserProfile
    {
        public int UserId { get; set; }
    }

    /// <summary>
    /// The profile fields to store, for the user named by UserId.
    /// </summary>
    public class RequestUpdateUserProfile : UserProfile
    {
        public int UserId { get; set; }
    }

    public class RequestUpdatePassword : UpdatePassword
    {
    }

    /// <summary>
    /// Provinces are asked by DepartmentId and districts by ProvinceId; departments need neither.
    /// </summary>
    public class RequestLocation
    {
        public int DepartmentId { get; set; }
        public int ProvinceId { get; set; }
    }

    public class RequestUserNetwork
    {
        public int UserId { get; set; }
    }

    /// <summary>
    /// UserId is the sponsor, matched with UserNetwork.PatronId.
    /// </summary>
    public class RequestPatronNetwork
    {
        public int UserId { get; set; }
    }
}
