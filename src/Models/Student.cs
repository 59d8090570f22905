namespace JALNORIO.Models
{
    /// <summary>
    /// A student's user row with the roll number, semester and department name beside it.
    /// </summary>
    public class Student
    {
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public string PhoneNumber { get; set; }
        public string RollNumber { get; set; }
        public int Semester { get; set; }
        public string DepartmentName { get; set; }
    }
}
