/*
 * Reads course, department and user records through one context and returns them as lists shaped
 * for callers. Simple filters pick users by RoleId or courses by DepartmentId, while two methods
 * join tables and copy selected columns into Users or CoursesInfo objects. Every method catches
 * any exception and returns null, so callers must treat null as a failure and an empty list as no
 * match.
 */
using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;

namespace JALNORIO.Data_Layer.CourseReposiotry
{
    using Users = JALNORIO.Models.Users;

    public class CourseRepository : GenericRepository<DefaultConnection>, ICourseRepository
    {
        private readonly DefaultConnection Db = new DefaultConnection();

        public List<Users> GetAllTeachersInfo()
        {
            try
            {
                // Users whose RoleId is 3; when none match the result is an empty list, not null.
                return Db.DbUserObject.Where(m => m.RoleId == 3).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<Users> GetAllStudentsInfoByDepartmentId(int id)
        {
            try
            {
                List<Users> userDataList = new List<Users>();

                // ToList runs this query now, so the Join below runs in memory over this list and
                // the user set.
                var studentList = Db.DbStudentAttributesObject.Where(m => m.DepartmentId == id).ToList();
                // Only pairs whose user has RoleId 2 survive, and an attribute row with no
                // matching user drops out; only UserId and the names are kept, so the other Users
                // properties of the result stay at their defaults.
                var data = studentList.Join(Db.DbUserObject, student => student.UserId,
                    user => user.UserId, (student, user) => new {student, user})
                    .Where(i => i.user.RoleId == 2).Select(i => new {i.user.UserId, i.user.FirstName, i.user.LastName})
                    .ToList();

                //Converting result to Users data Models
                userDataList.AddRange(data.Select(objData => new Users
                {
                    UserId = objData.UserId,
                    FirstName = objData.FirstName,
                    LastName = objData.LastName
                }));

                return userDataList;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<Course> GetAllCoursesByDepartmentId(int id)
        {
            try
            {
                // Courses with the given DepartmentId; an unknown id gives an empty list.
                return Db.DbCourseObject.Where(m => m.DepartmentId == id).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<CoursesInfo> GetAllCoursesInfo()
        {
            //  Get Course Details
            try
            {
                List<CoursesInfo> dataList = new List<CoursesInfo>();

                // Inner join: a course whose DepartmentId matches no department is left out, e.g.
                // a course with DepartmentId 7 when no department 7 exists. The query is deferred
                // and runs when AddRange enumerates it below, still inside the try.
                var data = Db.DbCourseObject.Join(Db.DbDepartmentObject, course => course.DepartmentId,
                    dept => dept.DepartmentId,
                    (course, dept) => new
                    {
                        course.CourseId,
                        course.CourseCode,
                        course.CourseName,
                        dept.DepartmentName,
                        course.CreationDate,
                        course.LastUpdated
                    });

                // Copies each joined row into a CoursesInfo, carrying the department's name in
                // place of its id.
                dataList.AddRange(data.Select(objData => new CoursesInfo
                {
                    CourseId = objData.CourseId,
                    CourseCode = objData.CourseCode,
                    CourseName = objData.CourseName,
                    DepartmentName = objData.DepartmentName,
                    CreationDate = objData.CreationDate,
                    LastUpdated = objData.LastUpdated
                }));
                return dataList;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
