/*
 * Checks the student and teacher business layers: HTML listings of people and their courses,
 * de-assigning a course, and the teacher's performance counts. The seeded student is user 2 and
 * the teacher is user 3, both in course 1, section A. PerformanceCountsEachOptionOfEachQuestion
 * submits as the student and then reads as the teacher, so the counts come from that one form.
 */
using System.Linq;
using JALNORIO.Business_Layer;
using JALNORIO.Controllers;
using Xunit;

namespace JALNORIO.Tests
{
    public class StudentTeacherTests : TestBase
    {
        [Fact]
        public void StudentsAreListedWithTheirDepartment()
        {
            Login("admin");

            var rows = new StudentBusinessLayer().GetStudentsInfo();

            // The whole row is matched so that the column order (name, surname, email, login,
            // code, department) is checked too.
            Assert.Contains("<td>Sam</td><td>Student</td><td>student@jalnorio.example</td><td>student</td><td style=\"text-align:center;\">CS-001</td><td>Computer Science</td>", rows);
            Assert.Contains("ViewCourseDetails(\"2\",\"Sam\",\"Student\")", rows);
        }

        [Fact]
        public void StudentsCoursesAreListedWithTheirSection()
        {
            Login("admin");

            var rows = new StudentBusinessLayer().GetCourseDetails("2");

            Assert.Contains("CS101</td><td>Programming</td><td style=\"text-align:center;\">A</td>", rows);
            // The delete button carries course 1, section 1 and user 2, the same ids that
            // DeAssignCourse takes as strings.
            Assert.Contains("DeleteCourseAssignment( 1,1,2,this)", rows);
        }

        [Fact]
        public void StudentsCourseIsDeAssignedOnce()
        {
            Login("admin");
            var layer = new StudentBusinessLayer();

            Assert.Contains(Green, layer.DeAssignCourse("1", "1", "2"));

            // With no courses left the listing is an empty string, not an empty table.
            Assert.Equal("", layer.GetCourseDetails("2"));
            // A second de-assign of the same course finds nothing to remove and reports failure.
            Assert.Contains("not De-Assigned", layer.DeAssignCourse("1", "1", "2"));
        }

        [Fact]
        public void TeachersAreListedWithTheirCourses()
        {
            Login("admin");
            var layer = new TeacherBusinessLayer();

            Assert.Contains("<td>Tess</td><td>Teacher</td><td>teacher@jalnorio.example</td>", layer.GetTeachersInfo());

            var details = new UsersBusinessLayer().GetRequestedOneUserInfo("3");
            // The update is keyed by ModelId, set here to the teacher's id 3.
            details.RegisterViewModel.ModelId = 3;
            details.RegisterViewModel.FirstName = "Tessa";
            new UsersBusinessLayer().UpdateUsersInfo(details);
            Assert.Contains("<td>Tessa</td>", new TeacherBusinessLayer().GetTeachersInfo());
            // The earlier layer instance still lists the teacher's course after the name change.
            Assert.Contains("CS101</td><td>Programming</td><td style=\"text-align:center;\">A</td>", layer.GetCourseDetails("3"));
        }

        [Fact]
        public void TeacherIsOfferedTheirSectionsAndCourses()
        {
            Login("teacher");
            var layer = new TeacherBusinessLayer();

            Assert.Equal(new[] { "A" }, layer.GetAllSectionsForDropDownList().Select(m => m.Text));
            // Courses are filtered by the section id "1" passed in.
            Assert.Equal(new[] { "Programming" }, layer.GetAllCoursesForDropDownList("1").Select(m => m.CourseName));
        }

        [Fact]
        public void TeachersCourseIsDeAssignedOnce()
        {
            Login("teacher");
            var layer = new TeacherBusinessLayer();

            Assert.Contains(Green, layer.DeAssignCourse("1", "1", "3"));

            Assert.Equal("", layer.GetCourseDetails("3"));
            Assert.Contains("not De-Assigned", layer.DeAssignCourse("1", "1", "3"));
        }

        [Fact]
        public void PerformanceCountsEachOptionOfEachQuestion()
        {
            Login("student");
            Controller(new FeedbackFormController()).SubmitFeedbackForm(Answers(1, 4, 5, 4));
            Login("teacher");

            var counts = new TeacherBusinessLayer().LoadPerformance("1", "1");

            // Rows are options 1 to 5 and columns are questions 1 to 3; the answers 4, 5, 4 give a
            // 1 in rows 4 and 5 and all other cells 0.
            Assert.Equal(new[,] { { 0, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 }, { 1, 0, 1 }, { 0, 1, 0 } }, counts);
        }

        [Fact]
        public void PerformanceWithoutAnswersIsNull()
        {
            Login("teacher");

            // With no answers for the course and section, the result is null rather than an
            // all-zero array.
            Assert.Null(new TeacherBusinessLayer().LoadPerformance("1", "1"));
        }
    }
}
