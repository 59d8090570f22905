namespace JALNORIO.Models
{
    /// <summary>
    /// A course taught by a teacher in one section; a course has one teacher in a section.
    /// </summary>
    public class TeacherCourseDetails
    {
        public int CourseId { get; set; }
        public int SectionId { get; set; }
        public int UserId { get; set; }
    }
}
