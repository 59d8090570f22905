namespace JALNORIO.Models
{
    /// <summary>
    /// An assigned course with its section, for a student's or teacher's course list.
    /// </summary>
    public class CustomCourseDetails
    {
        public int CourseId { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
    }
}
