namespace JALNORIO.Models
{
    using System;

    /// <summary>
    /// A course row with its department's name, for the course list.
    /// </summary>
    public class CoursesInfo
    {
        public int CourseId { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string DepartmentName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
