/*
 * Builds admin-page HTML about students and their course assignments from an IStudentRepository,
 * and removes assignments through it. The student list renders one table row per student, with a
 * View link that passes the user id and names to a page script. Course details for one user render
 * rows whose delete icon passes numeric course, section and user ids back to the page. String ids
 * are parsed with Convert.ToInt32 before the repository is called.
 */
using JALNORIO.Data_Layer.Students;
using System;
using System.Web;

namespace JALNORIO.Business_Layer
{
    public class StudentBusinessLayer
    {
        private readonly IStudentRepository _studentRepository;
        public StudentBusinessLayer() : this(new StudentRepository())
        {
        }
        /// <summary>
        /// A UsersBusinessLayer is created for every instance, whichever constructor runs.
        /// </summary>
        private readonly UsersBusinessLayer _objUserBusinessLayer = new UsersBusinessLayer();
        public StudentBusinessLayer(IStudentRepository studentRepo)
        {
            _studentRepository = studentRepo;
        }

        
        /// <summary>
        /// This method delete the Student assigned course details
        /// </summary>
        /// <param name="courseId">course id</param>
        /// <param name="sectionId">section id</param>
        /// <param name="userId">user id</param>
        /// <returns>response in html</returns>
        public string DeAssignCourse(string courseId,string sectionId, string userId)
        {
            // All three ids are parsed first, so any non-numeric value throws FormatException
            // before the repository is called.
            var status = _studentRepository.DeAssignCourse(Convert.ToInt32(courseId), Convert.ToInt32(sectionId), Convert.ToInt32(userId));
            if (!status)
                return "<p style=\"color:red;font-weight:bold;\">Course is not De-Assigned successfully. Please try again later.</p>";
            return "<p style=\"color:green;font-weight:bold;\">Course is De-Assigned successfully.</p>";
        }

        /// <summary>
        /// This method return all the students details in html
        /// </summary>
        /// <returns>html response</returns>
        public string GetStudentsInfo()
        {
            var objStudents = _studentRepository.GetAllStudentsInfo();
            var strForm = "";
            
            foreach (var item in objStudents)
            {
                strForm += "<tr>";
                // The row number is the student's IndexOf position plus one.
                strForm += "<td style=\"text-align:center;\">" + (objStudents.IndexOf(item) + 1) + "</td>";
                // Each text field is HTML-encoded before it is placed in a cell.
                strForm += "<td>" + HttpUtility.HtmlEncode(item.FirstName) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.LastName) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.EmailAddress) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.UserName) + "</td>";
                strForm += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.RollNumber) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.DepartmentName) + "</td>";
                strForm += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.Semester) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.PhoneNumber) + "</td>";
                // The names sit inside a JavaScript string within an onclick attribute, so they
                // are first JavaScript-escaped and then attribute-encoded. The browser decodes the
                // attribute before running the script. The user id is inserted as is.
                strForm += "<td><div style=\"color:blue;text-align:center;cursor:pointer;\" onclick='ViewCourseDetails(\"" + item.UserId + "\",\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.FirstName)) + "\",\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(item.LastName)) + "\");'>" +
                                            "<u>View </u>" +
                                        "</div></td>";
                strForm += "</tr>";
            }

            return strForm;
        }

        /// <summary>
        /// This method return all the student assigned courses details 
        /// </summary>
        /// <param name="id">user id</param>
        /// <returns>html response</returns>
        public string GetCourseDetails(string id)
        {
            // The id is parsed here, so a non-numeric value throws before any rows are built.
            var objStudentsCourseInfo= _studentRepository.GetCourseDetailsForStudent(Convert.ToInt32(id));
            var strForm = "";
            
            foreach (var item in objStudentsCourseInfo)
            {
                strForm += "<tr>";
                // The row number is the zero-based position plus one, and the course fields are
                // HTML-encoded.
                strForm += "<td style=\"text-align:center;\">" + (objStudentsCourseInfo.IndexOf(item) + 1) + "</td>";
                strForm += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.CourseCode) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.CourseName) + "</td>";
                strForm += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.SectionName) + "</td>";
                strForm += "<td style=\"text-align:center;\">" +
                           "<img src='../Images/delete_icon.png' style='cursor:pointer;' title=\"De-Assign Course\" onclick=\"DeleteCourseAssignment( "+ item.CourseId+ "," + item.SectionId + "," + Convert.ToInt32(id) + ",this);\" />"+ "</td>";
                strForm += "</tr>";
            }

            return strForm;
        }

    }
}
