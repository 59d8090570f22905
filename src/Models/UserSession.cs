namespace JALNORIO.Models
{
    /// <summary>
    /// The logged-in user, kept in the session under "User".
    /// </summary>
    public class UserSession
    {
        public int UserId { get; set; }
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public int RoleId { get; set; }
    }
}
