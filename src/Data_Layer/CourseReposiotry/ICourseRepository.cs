/*
 * Declares course queries on top of the generic repository: course summaries, courses and students
 * filtered by a department id, and the list of teachers.
 */
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;

namespace JALNORIO.Data_Layer.CourseReposiotry
{
    public interface ICourseRepository : IGenericRepository
    {
        List<CoursesInfo> GetAllCoursesInfo();
        List<Course> GetAllCoursesByDepartmentId(int id);
        List<JALNORIO.Models.Users> GetAllTeachersInfo();
        List<JALNORIO.Models.Users> GetAllStudentsInfoByDepartmentId(int id);      
    }
}
