using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;

namespace JALNORIO.Data_Layer.Students
{
    public class StudentRepository : GenericRepository<DefaultConnection>, IStudentRepository
    {
        private static readonly DefaultConnection Db = new DefaultConnection();
        
        /// <summary>
        /// Returns true only when the matching enrollment row was removed and saved; any exception,
        /// including no row matching, returns false.
        /// </summary>
        public bool DeAssignCourse(int courseId, int sectionId, int userId)
        {
            try
            {
                // The lookup needs course, section and user together, so another section of the
                // same course is left alone.
                var course = Db.DbStudentCourseDetailsObject.FirstOrDefault(m => m.CourseId == courseId && m.SectionId == sectionId && m.UserId == userId);
                Db.DbStudentCourseDetailsObject.Remove(course);
                Db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
