/*
 * Serves teacher and admin pages from a teacher repository. It provides dropdown data scoped to
 * the logged-in teacher, a per-question tally of feedback answers, course de-assignment, and HTML
 * table rows listing teachers and their courses. The logged-in user is read from the session entry
 * "User" when an instance is constructed. Ids arrive as strings and are parsed with
 * Convert.ToInt32, which turns null into 0 and throws on non-numeric text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using JALNORIO.Data_Layer.Teachers;
using JALNORIO.Models;

namespace JALNORIO.Business_Layer
{
    public class TeacherBusinessLayer
    {
        private readonly ITeacherRepository _teacherRepository;

        public TeacherBusinessLayer()
            : this(new TeacherRepository())
        {
        }

        /// <summary>
        /// Evaluated on construction, so a request context with a session must exist at that point.
        /// If "User" is absent the field is null, and any method reading UserId then throws.
        /// </summary>
        private readonly UserSession _currentUser = (UserSession)HttpContext.Current.Session["User"];

        public TeacherBusinessLayer(ITeacherRepository teacherRepo)
        {
            _teacherRepository = teacherRepo;
        }

        /// <summary>
        /// Fill the ddl with the all section of current teacher
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> GetAllSectionsForDropDownList()
        {
            // Lists only the current teacher's sections, in repository order.
            var objSectionList = _teacherRepository.GetAllSections(_currentUser.UserId);
            return objSectionList.Select(t => new SelectListItem
            {
                Text = t.SectionName,
                Value = t.SectionId.ToString(System.Globalization.CultureInfo.InvariantCulture)
            }).ToList();
        }
        /// <summary>
        /// Load all course which teacher takes. Teacher can get perforamnce of that course
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<Course> GetAllCoursesForDropDownList(string id)
        {
            // Courses are limited to the current teacher and to the section parsed from id.
            return _teacherRepository.GetAllCourses(_currentUser.UserId,Convert.ToInt32(id));
            
        }
        /// <summary>
        /// Get the performance for the selected course
        /// </summary>
        /// <param name="sectionId"></param>
        /// <param name="courseId"></param>
        /// <returns></returns>
        public int [,] LoadPerformance(string sectionId, string courseId)
        {
            // Builds a 5-by-Q matrix of answer counts, where row r counts option r+1 and column j
            // is one question. Returns null when no feedback exists for this section and course.
            var feedbackResults = _teacherRepository.LoadPerformance(Convert.ToInt32(sectionId), Convert.ToInt32(courseId));
            if (feedbackResults.Count <= 0)
            {
                return null;
            }

            var totalStudents = feedbackResults.Select(t => t.UserId).Distinct().Count();
            // Each student is expected to answer the same set, so the question count is total rows
            // divided by distinct students. For example, 3 students and 12 rows give 4 questions
            // and a 5-by-4 array.
            var totalQuestions = feedbackResults.Count/totalStudents;

            var array = new int[5, totalQuestions];
            // columns are total number of questions
            // rows are option id

            for (int i = 1; i <= 5; i++)
            {
                for (int j = 0; j < totalQuestions; j++)
                {
                    // Column j is keyed by the QuestionId of the j-th result row, so the first Q
                    // rows must carry Q different questions. Only option ids 1 to 5 are counted.
                    array[i - 1, j] = feedbackResults.Count(m => m.QuestionId == feedbackResults[j].QuestionId && m.OptionId == i);
                }
            }


            return array;
        }
        /// <summary>
        /// Teacher can De-Assign his taken course.
        /// </summary>
        /// <param name="courseId"></param>
        /// <param name="sectionId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string DeAssignCourse(string courseId, string sectionId, string userId)
        {
            var resultSuccess = _teacherRepository.DeAssignCourse(Convert.ToInt32(courseId), Convert.ToInt32(sectionId), Convert.ToInt32(userId));
            if (!resultSuccess)
            {
                return "<p style=\"color:red;font-weight:bold;\">Course is not De-Assigned successfully. Please try again later.</p>";
            }
            return "<p style=\"color:green;font-weight:bold;\">Course is De-Assigned successfully.</p>";
        }
        /// <summary>
        /// Get the all Teacher Infor
        /// </summary>
        /// <returns></returns>
        public string GetTeachersInfo()
        {
            var objTeacherList = _teacherRepository.GetAllTeachersInfo();
            string sb = "";
            // Emits one row per teacher, numbered by list position. The View link passes the id
            // and both names to ViewCourseDetails. The names are encoded twice because they sit in
            // a quoted script string inside a single-quoted attribute.
            foreach (var item in objTeacherList)
            {                
                sb += "<tr>";
                sb += "<td style=\"text-align:center;\">" + (objTeacherList.IndexOf(item) + 1) + "</td>";                
                sb += "<td>" + HttpUtility.HtmlEncode(item.FirstName) + "</td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.LastName) + "</td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.EmailAddress) + "</td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.UserName) + "</td>";
                sb += "<td><div style=\"color:blue;text-align:center;cursor:pointer;\" onclick='ViewCourseDetails(\"" + item.UserId + "\",\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.FirstName)) + "\",\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.LastName)) + "\");'><u>View </u></div></td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.PhoneNumber) + "</td>";
                sb += "<td>" + item.CreationDate + "</td>";
                sb += "<td>" + item.LastUpdated + "</td>";
                sb += "</tr>";
            }           
            return sb;
        }

        /// <summary>
        /// Get the courses of Selected Teacher
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetCourseDetails(string id)
        {
            var objCourseDetailList = _teacherRepository.GetCourseDetailsForTeacher(Convert.ToInt32(id));
            string sb = "";
            foreach (var item in objCourseDetailList)
            {
                sb += "<tr>";
                sb += "<td style=\"text-align:center;\">" + (objCourseDetailList.IndexOf(item) + 1) + "</td>";
                sb += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.CourseCode) + "</td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.CourseName) + "</td>";
                sb += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.SectionName) + "</td>";
                // Course, section and teacher ids are numeric, so they are written unquoted into
                // the DeleteCourseAssignment call, followed by the clicked element.
                sb += "<td style=\"text-align:center;\"><img src='../Images/delete_icon.png' style='cursor:pointer;' title=\"De-Assign Course\" onclick=\"DeleteCourseAssignment( " + item.CourseId + "," + item.SectionId + "," + Convert.ToInt32(id) + ", this);\" />" +
                           "</td>";
                sb += "</tr>";
            }

            return sb;
        }
    }
}
