using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;

namespace JALNORIO.Data_Layer.Teachers
{
    using Users = JALNORIO.Models.Users;

    /// <summary>
    /// its a repository class which connects with database and deal with teacher data
    /// implements ITeacherRepository and inherits GenericRepository of JALNORIO
    /// </summary>
    public class TeacherRepository : GenericRepository<DefaultConnection>, ITeacherRepository
    {
        /// <summary>
        /// Each repository object has a context of its own, made with it for one request, so entities
        /// it has loaded stay tracked only between that object's calls.
        /// </summary>
        private readonly DefaultConnection Db = new DefaultConnection();

        /// <summary>
        /// gets list of all teachers 
        /// </summary>
        /// <returns>List of users whose role is teacher</returns>
        public List<Users> GetAllTeachersInfo()
        {
            try
            {
                // Teachers are picked out by the fixed role id 3.
                return
                    Db.DbUserObject.Where(m => m.RoleId == 3).ToList();
            }
            catch (Exception)
            {
                // Any failure returns null, not an empty list, so callers must check for null
                // before iterating.
                return null;
            }
            
        }


        /// <summary>
        /// gets list of the courses assigned to a teacher
        /// </summary>
        /// <param name="id">id of teacher whose courses are required</param>
        /// <returns>List of the teacher's courses, each with its section</returns>
        public List<CustomCourseDetails> GetCourseDetailsForTeacher(int id)
        {
            try
            {
                return (from teacherCourseDetailsObject in Db.DbTeacherCourseDetailsObject
                    join course in Db.DbCourseObject on teacherCourseDetailsObject.CourseId equals course.CourseId
                    join section in Db.DbSectionObject on teacherCourseDetailsObject.SectionId equals section.SectionId
                    where teacherCourseDetailsObject.UserId == id
                    select new CustomCourseDetails
                    {
                        CourseId = course.CourseId,
                        CourseCode = course.CourseCode,
                        CourseName = course.CourseName,
                        SectionId = section.SectionId,
                        SectionName = section.SectionName
                    }).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// gets list of all teacher sections according to their id
        /// </summary>
        /// <param name="id">id of teacher whose sections are required</param>
        /// <returns>List of JALNORIO model which has details regarding sections in which teacher is teaching and each section names</returns>
        public List<Section> GetAllSections(int id)
        {
            try
            {
                var selectedTeacherData = new List<Section>();

                // Distinct is needed because the join yields one row per assigned course, so a
                // teacher with three courses in one section would see that section three times.
                var objResult = (from teacherCourseDetailsObject in Db.DbTeacherCourseDetailsObject
                    join section in Db.DbSectionObject on teacherCourseDetailsObject.SectionId equals section.SectionId
                    where teacherCourseDetailsObject.UserId == id
                    select new { section.SectionId, section.SectionName }).Distinct().OrderBy(m => m.SectionName).ToList();

                // The anonymous projection is copied into new Section objects, so the returned
                // items are not tracked by the context.
                selectedTeacherData.AddRange(objResult.Select(objData => new Section() { SectionId = objData.SectionId, SectionName = objData.SectionName }));

                return selectedTeacherData;
            }
            catch (Exception)
            {
                return null;
            }
          
        }

        /// <summary>
        /// gets list of all teacher courses according to their id and section id
        /// </summary>
        /// <param name="userId">id of teacher whose courses are required</param>
        ///  <param name="sectionid">id of section of teacher whose courses are required</param>
        /// <returns>List of JALNORIO model which has details regarding sections in which teacher is teaching and each course names</returns>
        public List<Course> GetAllCourses(int userId, int sectionid)
        {
            try
            {
                var selectedTeacherData = new List<Course>();
                // There is no Distinct here, so duplicate assignment rows for the same course and
                // section show up as repeated courses.
                var objResult = (from teacherCourseDetailsObject in Db.DbTeacherCourseDetailsObject
                    join course in Db.DbCourseObject on teacherCourseDetailsObject.CourseId equals course.CourseId
                    where teacherCourseDetailsObject.UserId == userId &&
                          teacherCourseDetailsObject.SectionId == sectionid
                    select new {course.CourseId, course.CourseName}).OrderBy(m => m.CourseName).ToList();

                selectedTeacherData.AddRange(objResult.Select(objData => new Course() { CourseId = objData.CourseId, CourseName = objData.CourseName }));
                return selectedTeacherData;
            }
            catch (Exception)
            {
                return null;
            }
           
        }


        /// <summary>
        /// gets list of all results for their performance for a specific section and course
        /// </summary>
        /// <param name="sectionId">id of section of teacher whose performances will be loaded </param>
        /// <param name="courseId"> id of course of teacher whose performances will be loaded</param>
        /// <returns>List of JALNORIO model which has details regarding parameter ids and result </returns>
        public List<FeedbackFormResults> LoadPerformance(int sectionId, int courseId)
        {
            try
            {
                // This filters only by section and course, so the results cover every teacher of
                // that section and course, not one teacher.
                return
                    Db.DbFeedbackFormResultsObject.Where(m => m.CourseId == courseId && m.SectionId == sectionId)
                        .ToList();
            }
            catch (Exception)
            {
                return null;
            }
          
        }

        /// <summary>
        /// de assigns a course of a teacher
        /// </summary>
        /// <param name="courseId">id of course that has to be deleted</param>
        /// <param name="sectionId">id of section that has to be deleted</param>
        /// <param name="userId">id of teacher that has to be deleted</param>
        /// <returns>true if the assignment was removed, otherwise false</returns>
        public bool DeAssignCourse(int courseId, int sectionId, int userId)
        {
            try
            {
                // When no assignment matches, objData is null, Remove throws, and the catch
                // returns false. Only the first match is removed, so duplicate rows for the same
                // course, section and teacher leave the others in place.
                var objData = Db.DbTeacherCourseDetailsObject.FirstOrDefault(m => m.CourseId == courseId && m.SectionId == sectionId && m.UserId == userId);
                Db.DbTeacherCourseDetailsObject.Remove(objData);
                // Nothing reaches the database until this call, and false is returned if saving
                // fails after Remove has already marked the row as deleted in this object's own
                // context, which no later request saves.
                Db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }
    }
}
