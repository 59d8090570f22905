/*
 * Reads student users with their attributes and department, lists their course and section
 * assignments, and removes one assignment. Queries use query syntax over inner joins, so rows
 * missing a partner in any joined table are left out of the result. Read methods return null on
 * any exception and the remove returns false, so none of them throws to callers.
 */
using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;

namespace JALNORIO.Data_Layer.Students
{
    public class StudentRepository : GenericRepository<DefaultConnection>, IStudentRepository
    {
        private readonly DefaultConnection Db = new DefaultConnection();

        /// <summary>
        /// Users with the student role id 2, with their roll number, semester and department name.
        /// </summary>
        public List<Student> GetAllStudentsInfo()
        {
            try
            {
                // A RoleId 2 user with no attributes row, or whose DepartmentId matches no
                // department, is absent from the list; the query runs at ToList.
                return (from user in Db.DbUserObject
                    join student in Db.DbStudentAttributesObject on user.UserId equals student.UserId
                    join department in Db.DbDepartmentObject on student.DepartmentId equals department.DepartmentId
                    where user.RoleId == 2
                    select new Student
                    {
                        UserId = user.UserId,
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        EmailAddress = user.EmailAddress,
                        UserName = user.UserName,
                        PhoneNumber = user.PhoneNumber,
                        RollNumber = student.RollNumber,
                        Semester = student.Semester,
                        DepartmentName = department.DepartmentName
                    }).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The courses assigned to the student, each with its section.
        /// </summary>
        public List<CustomCourseDetails> GetCourseDetailsForStudent(int id)
        {
            try
            {
                // Assignment rows for user id whose course or section no longer exists are dropped
                // by the joins.
                return (from studentCourseDetailsObject in Db.DbStudentCourseDetailsObject
                    join course in Db.DbCourseObject on studentCourseDetailsObject.CourseId equals course.CourseId
                    join section in Db.DbSectionObject on studentCourseDetailsObject.SectionId equals section.SectionId
                    where studentCourseDetailsObject.UserId == id
                    select new CustomCourseDetails
                    {
                        CourseId = course.CourseId,
                        CourseCode = course.CourseCode,
                        CourseName = course.CourseName,
                        SectionId = section.SectionId,
                        SectionName = section.SectionName
                    }).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public bool DeAssignCourse(int courseId, int sectionId, int userId)
        {
            try
            {
                // Matches on all three ids; FirstOrDefault gives null when the student has no such
                // assignment.
                var course = Db.DbStudentCourseDetailsObject.FirstOrDefault(m => m.CourseId == courseId && m.SectionId == sectionId && m.UserId == userId);
                // Removing a null row throws, which lands in the catch and returns false, so false
                // covers both no match and a failed save.
                Db.DbStudentCourseDetailsObject.Remove(course);
                // Writes the deletion; true is returned only after this succeeds.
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
