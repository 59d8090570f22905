namespace JALNORIO.Models
{
    /// <summary>
    /// Pairs the course and the department chosen for it, so one view can post both.
    /// </summary>
    public class CourseDetails
    {
        public Course Course { get; set; }
        public Departments Departments { get; set; }
    }
}
