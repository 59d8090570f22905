/*
 * Looks up a user's course enrollments, submitted feedback results and section rows, each method
 * querying through the repository's own context. Methods that find one row return it or null, and
 * any exception also yields null, so null alone cannot tell a missing row from a failure.
 */
using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;

namespace JALNORIO.Data_Layer.FeedbackFormReposiotry
{
    public class FeedbackFormRepository: GenericRepository<DefaultConnection>, IFeedbackFormRepository
    {
        private readonly DefaultConnection Db = new DefaultConnection();

        public List<Course> GetAllCourses(int id)
        {
            try
            {
                List<Course> dataList = new List<Course>();

                // Joins enrollment rows to courses for user id, keeps CourseId and CourseName,
                // sorted by name; a user with two enrollment rows for one course gets that course
                // twice.
                var data = Db.DbStudentCourseDetailsObject.Join(Db.DbCourseObject,
                    studentCourseDetailsObject => studentCourseDetailsObject.CourseId,
                    course => course.CourseId,
                    (studentCourseDetailsObject, course) => new { studentCourseDetailsObject, course })
                    .Where(m => m.studentCourseDetailsObject.UserId == id)
                    .Select(m => new { m.course.CourseId, m.course.CourseName })
                    .OrderBy(m => m.CourseName)
                    .ToList();

                // The returned Course objects carry only their id and name.
                dataList.AddRange(data.Select(objData => new Course
                {
                    CourseId = objData.CourseId,
                    CourseName = objData.CourseName
                }));

                return dataList;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public FeedbackFormResults CheckFormSubmitted(int courseId, int userId)
        {
            try
            {
                // First results row for this course and user, or null when no such row exists.
                return Db.DbFeedbackFormResultsObject.FirstOrDefault(
                    m => m.CourseId == courseId && m.UserId == userId);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public StudentCourseDetails GetSection(int courseId, int userId)
        {
            try
            {
                // The enrollment row for this course and user, holding its section, or null when
                // the user is not enrolled.
                return Db.DbStudentCourseDetailsObject.FirstOrDefault(
                    m => m.CourseId == courseId && m.UserId == userId);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
