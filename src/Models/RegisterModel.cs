namespace JALNORIO.Models
{
    /// <summary>
    /// The user's account details as a form shows and posts them; ModelId is the user id, 0 for a
    /// new user.
    /// </summary>
    public class RegisterModel
    {
        public int ModelId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string PhoneNumber { get; set; }
        public int RoleId { get; set; }
    }
}
