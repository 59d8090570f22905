/*
 * Turns course, department, section and user data from the course repository into what the pages
 * use. It produces SelectListItem lists for dropdowns, HTML table rows and option elements, and
 * colored HTML paragraphs that report the result of add, edit, delete and assign actions. Every
 * method goes through the one repository held by the instance; the parameterless constructor
 * creates a CourseRepository for it. String ids from requests are parsed with Convert.ToInt32, so
 * a null id becomes 0 and non-numeric text throws FormatException. Names and codes are
 * HTML-encoded before they enter markup, while ids and dates are written as they are.
 */
using JALNORIO.Data_Layer.CourseReposiotry;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace JALNORIO.Business_Layer
{
    public class CourseBusinessLayer
    {
        /// <summary>
        /// Shared by every method, set once in a constructor and never replaced.
        /// </summary>
        private readonly ICourseRepository _courseRepository;
        /// <summary>
        /// Used when no repository is supplied: it builds a CourseRepository and chains to the
        /// other constructor.
        /// </summary>
        public CourseBusinessLayer()
            : this(new CourseRepository())
        {
        }
        /// <summary>
        /// Accepts any ICourseRepository implementation and stores it without a null check.
        /// </summary>
        public CourseBusinessLayer(ICourseRepository courseRepo)
        {
            _courseRepository = courseRepo;

        }
        
        /// <summary>
        /// Get all departments and fill it in the ddl
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> GetAllDepartmentsForDropDownList()
        {
            // Departments are sorted by name so the dropdown reads alphabetically. The id becomes
            // the option value, formatted with the invariant culture so the text does not depend
            // on the server locale.
            var query = _courseRepository.GetAll<Departments>().OrderBy(m => m.DepartmentName);
            return query.Select(t => new SelectListItem
            {
                Text = t.DepartmentName,
                Value = t.DepartmentId.ToString(System.Globalization.CultureInfo.InvariantCulture)
            }).ToList();
        }

        /// <summary>
        /// Get the list of all courses
        /// </summary>
        /// <returns></returns>
        public string GetAllCoursesInfo()
        {
            // Builds the body rows of the courses table, one tr per course in repository order.
            // Each row ends with edit and delete icons whose onclick calls the page's EditCourse
            // or DeleteCourse with the course id. An empty list yields an empty string.
            List<CoursesInfo> objCoursesList = _courseRepository.GetAllCoursesInfo();
            string sb = "";
            foreach (var item in objCoursesList)
            {
                sb += "<tr>";
                // The first cell is a 1-based row number taken from the item's position in the
                // list, so the third course shows 3.
                sb += "<td style=\"text-align:center;\">" + (objCoursesList.IndexOf(item) + 1) + "</td>";
                sb += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.CourseCode) + "</td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.CourseName) + "</td>";
                sb += "<td>" + HttpUtility.HtmlEncode(item.DepartmentName) + "</td>";
                // The two date cells use the values' default string form and are not HTML-encoded,
                // unlike the text columns above.
                sb += "<td>" + item.CreationDate + "</td>";
                sb += "<td>" + item.LastUpdated + "</td>";
                sb += "<td style=\"text-align:center;\"><img src='../Images/edit.png' style='cursor:pointer;' title=\"Edit Course\" onclick='EditCourse(\"" + item.CourseId + "\");' />" +
                      "<img src='../Images/delete_icon.png' style='cursor:pointer;padding-left:2em' title=\"Delete Course\" onclick='DeleteCourse(\"" + item.CourseId + "\");' />" +
                      "</td>";
                sb += "</tr>";
            }

            return sb;
        }
        /// <summary>
        /// Get all the courses and fill it in the ddl
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> GetAllCoursesForDropDownList()
        {
            // Same shape as the department list, ordered by course name with CourseId as the
            // value.
            var query = _courseRepository.GetAll<Course>().OrderBy(m => m.CourseName);
            return query.Select(t => new SelectListItem
            {
                Text = t.CourseName,
                Value = t.CourseId.ToString(System.Globalization.CultureInfo.InvariantCulture)
            }).ToList();
        }
        /// <summary>
        /// Get all the sections and fill it in the ddl
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> GetAllSectionForDropDownList()
        {
            var query = _courseRepository.GetAll<Section>().OrderBy(m => m.SectionName);
            return query.Select(t => new SelectListItem
            {
                Text = t.SectionName,
                Value = t.SectionId.ToString(System.Globalization.CultureInfo.InvariantCulture)
            }).ToList();
        }
        /// <summary>
        /// Load Users
        /// </summary>
        /// <param name="id"></param>
        /// <param name="deptId"></param>
        public string LoadUsers(string id, string deptId)
        {
            string strhtml = "";
            // Only an id of "1" selects students; any other value, null included, loads teachers.
            // Students are limited to the parsed department and kept in repository order. Teachers
            // come from every department, sorted by first name, and deptId is not read.
            if (id == "1") // Users are Students
            {
                var objStudentsList = _courseRepository.GetAllStudentsInfoByDepartmentId(Convert.ToInt32(deptId));
                // Aggregate starts from the empty string and appends one option per user, with
                // UserId as the value and the encoded full name as the text. Two students give two
                // options; none gives an empty string.
                strhtml = objStudentsList.Aggregate(strhtml, (current, t) => current + ("<option value=\"" + t.UserId + "\" >" + HttpUtility.HtmlEncode(t.FirstName + " " + t.LastName) + "</option>"));
            }
            else
            {
                var objTeacherList = _courseRepository.GetAllTeachersInfo().OrderBy(m => m.FirstName);
                strhtml = objTeacherList.Aggregate(strhtml, (current, t) => current + ("<option value=\"" + t.UserId + "\" >" + HttpUtility.HtmlEncode(t.FirstName + " " + t.LastName) + "</option>"));
            }
            return strhtml;
        }
        /// <summary>
        /// Load Courses
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string LoadCourses(string id)
        {
            // Returns option elements for the department's courses, sorted by name, for insertion
            // into a select on the client.
            var objCourseList = _courseRepository.GetAllCoursesByDepartmentId(Convert.ToInt32(id)).OrderBy(m => m.CourseName);
            return objCourseList.Aggregate("", (current, t) => current + ("<option value=\"" + t.CourseId + "\" >" + HttpUtility.HtmlEncode(t.CourseName) + "</option>"));
        }
        /// <summary>
        /// UPdate Course Details
        /// </summary>
        /// <param name="objCourseModel"></param>
        public string UpdateCourseInfo(CourseDetails objCourseModel)
        {
            // The entity is built from the submitted model: course fields come from its Course
            // part and the department from its Departments part, so both must be non-null.
            var course = new Course
            {
                CourseId = objCourseModel.Course.CourseId,
                CourseCode = objCourseModel.Course.CourseCode,
                CourseName = objCourseModel.Course.CourseName,
                DepartmentId = objCourseModel.Departments.DepartmentId
            };
            // A CourseId of 0 means a new course; any other value edits the stored course with
            // that id.
            if (objCourseModel.Course.CourseId != 0) 
               // Edit Course
            {
                // The stored row is read only to carry its CreationDate over, because the freshly
                // built entity has no date of its own. LastUpdated is then stamped with the
                // current local time.
                var objList = _courseRepository.GetSingleRowById<Course>(objCourseModel.Course.CourseId);
                course.CreationDate = objList.CreationDate;
                course.LastUpdated = DateTime.Now;

                // The repository's boolean decides whether the red or the green status paragraph
                // is returned.
                var resultSuccess = _courseRepository.Edit(course);
                if (!resultSuccess)
                {
                    return "<p style=\"color:red;font-weight:bold;\">Course is not Updated successfully. Please try again later.</p>";
                }
                else
                {
                    return "<p style=\"color:green;font-weight:bold;\">Course is Updated successfully.</p>";
                }
            }
            else
            // Add Course
            {
                // A new course gets only a CreationDate; LastUpdated keeps its default value.
                course.CreationDate = DateTime.Now;
                var resultSuccess = _courseRepository.Add(course);
                if (!resultSuccess)
                {
                    return "<p style=\"color:red;font-weight:bold;\">Course is not Added successfully. Please try again later.</p>";
                }
                else
                {
                    return "<p style=\"color:green;font-weight:bold;\">Course is Added successfully.</p>";
                }
            }
        }
        /// <summary>
        /// Get Course Info
        /// </summary>
        /// <param name="id"></param>
        public Course GetOneCourseInfo(string id)
        {

            return _courseRepository.GetSingleRowById<Course>(Convert.ToInt32(id));
        }
        /// <summary>
        /// Delete Course
        /// </summary>
        /// <param name="id"></param>
        public string DeleteCourse(string id)
        {
            
            // A false result from the repository is shown as the message that the course is still
            // assigned to a user and must be de-assigned first.
            var resultSuccess = _courseRepository.Delete<Course>(Convert.ToInt32(id));
            if (!resultSuccess)
            {
                return "<p style=\"color:red;font-weight:bold;\">Course can't be Deleted. It is Assigned to a user. First De-Assign it, then you can delete it.</p>";
            }
            return "<p style=\"color:green;font-weight:bold;\">Course is Deleted successfully.</p>";
        }
        /// <summary>
        /// Assign Courses
        /// </summary>
        /// <param name="courseId"></param>
        /// <param name="sectionId"></param>
        /// <param name="userTypId"></param>
        /// <param name="userId"></param>
        public string AssignCourse(string courseId, string sectionId, string userTypId, string userId)
        {
            // Only a userTypId of "1" creates a student enrolment; any other value assigns the
            // course to a teacher. Both paths parse the three ids the same way and add a record
            // linking course, section and user.
            if (userTypId == "1")
                // Assign Course to a student
            {
                var objStudCourseDetails = new StudentCourseDetails
                {
                    CourseId = Convert.ToInt32(courseId),
                    SectionId = Convert.ToInt32(sectionId),
                    UserId = Convert.ToInt32(userId)
                };

                // A failed add is reported as the student already having this course.
                var resultSuccess = _courseRepository.Add(objStudCourseDetails);
                if (!resultSuccess)
                {
                    return "<p style=\"color:red;font-weight:bold;\">Course can't be assigned. This student already take this course.</p>";
                }
                else
                {
                    return "<p style=\"color:green;font-weight:bold;\">Course is Assigned successfully.</p>";
                }
            }
            else
                // Assign Course to teacher
            {
                var objTeacherCourseDetails = new TeacherCourseDetails
                {
                    CourseId = Convert.ToInt32(courseId),
                    SectionId = Convert.ToInt32(sectionId),
                    UserId = Convert.ToInt32(userId)
                };

                // For teachers, a failed add is reported as the section's course already belonging
                // to another teacher.
                var resultSuccess = _courseRepository.Add(objTeacherCourseDetails);
                if (!resultSuccess)
                {
                    return "<p style=\"color:red;font-weight:bold;\">Course can't be assigned. This course is already assigned to other Teacher in this Section.</p>";
                }
                else
                {
                    return "<p style=\"color:green;font-weight:bold;\">Course is Assigned successfully.</p>";
                }
            }            
        }
    }
}
