namespace JALNORIO.Models
{
    using System;

    /// <summary>
    /// A user row with the name of its role beside it, for the user list.
    /// </summary>
    public class UsersInfo
    {
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public string RoleName { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
