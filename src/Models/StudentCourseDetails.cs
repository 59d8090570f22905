namespace JALNORIO.Models
{
    /// <summary>
    /// A course taken by a student in one section; a student takes a course once.
    /// </summary>
    public class StudentCourseDetails
    {
        public int UserId { get; set; }
        public int CourseId { get; set; }
        public int SectionId { get; set; }
    }
}
