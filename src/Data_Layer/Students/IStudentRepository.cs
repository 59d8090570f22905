/*
 * Adds student queries to the generic repository: listing students, course details for an id, and
 * removing a course-and-section assignment from a user.
 */
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;

namespace JALNORIO.Data_Layer.Students
{
    public interface IStudentRepository : IGenericRepository
    {
        List<Student> GetAllStudentsInfo();
        List<CustomCourseDetails> GetCourseDetailsForStudent(int id);
        bool DeAssignCourse(int courseId, int sectionId, int userId);
    }
}
