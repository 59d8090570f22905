using System.Linq;
using JALNORIO.Business_Layer;
using JALNORIO.Models;
using Xunit;

namespace JALNORIO.Tests
{
    public class CourseTests : TestBase
    {
        private readonly CourseBusinessLayer _layer;

        public CourseTests()
        {
            Login("admin");
            _layer = new CourseBusinessLayer();
        }

        private static CourseDetails Details(int courseId, string code, string name)
        {
            return new CourseDetails { Course = new Course { CourseId = courseId, CourseCode = code, CourseName = name }, Departments = new Departments { DepartmentId = 1 } };
        }

        [Fact]
        public void CoursesAreListedWithTheirDepartment()
        {
            var rows = _layer.GetAllCoursesInfo();

            Assert.Contains("CS101</td><td>Programming</td><td>Computer Science</td>", rows);
            Assert.Contains("EditCourse(\"2\")", rows);
        }

        [Fact]
        public void DropDownsListDepartmentsCoursesAndSectionsByName()
        {
            Assert.Equal(new[] { "Computer Science" }, _layer.GetAllDepartmentsForDropDownList().Select(m => m.Text));
            Assert.Equal(new[] { "2", "1" }, _layer.GetAllCoursesForDropDownList().Select(m => m.Value));
            Assert.Equal(new[] { "A" }, _layer.GetAllSectionForDropDownList().Select(m => m.Text));
        }

        [Fact]
        public void StudentsOfADepartmentOrTeachersAreOffered()
        {
            Assert.Equal("<option value=\"2\" >Sam Student</option>", _layer.LoadUsers("1", "1"));
            Assert.Equal("<option value=\"3\" >Tess Teacher</option>", _layer.LoadUsers("2", "1"));
        }

        [Fact]
        public void CoursesOfADepartmentAreOffered()
        {
            Assert.Equal("<option value=\"2\" >Databases</option><option value=\"1\" >Programming</option>", _layer.LoadCourses("1"));
        }

        [Fact]
        public void AddedCourseIsFound()
        {
            Assert.Contains(Green, _layer.UpdateCourseInfo(Details(0, "CS201", "Networks")));

            var id = Db.DbCourseObject.Single(m => m.CourseCode == "CS201").CourseId;
            Assert.Equal("Networks", _layer.GetOneCourseInfo(id.ToString()).CourseName);
        }

        [Fact]
        public void EditedCourseKeepsItsCreationDate()
        {
            var before = _layer.GetOneCourseInfo("2");

            Assert.Contains(Green, _layer.UpdateCourseInfo(Details(2, "CS102", "Data Bases")));

            var after = _layer.GetOneCourseInfo("2");
            Assert.Equal("Data Bases", after.CourseName);
            Assert.Equal(before.CreationDate, after.CreationDate);
        }

        [Fact]
        public void UnassignedCourseIsDeleted()
        {
            Assert.Contains(Green, _layer.DeleteCourse("2"));

            Assert.Null(_layer.GetOneCourseInfo("2"));
        }

        [Fact]
        public void AssignedCourseIsNotDeleted()
        {
            Assert.Contains("First De-Assign it", _layer.DeleteCourse("1"));
        }

        [Fact]
        public void CourseIsAssignedToAStudentOnce()
        {
            Assert.Contains(Green, _layer.AssignCourse("2", "1", "1", "2"));

            Assert.Single(Db.DbStudentCourseDetailsObject.Where(m => m.UserId == 2 && m.CourseId == 2));
            Assert.Contains("already take this course", _layer.AssignCourse("2", "1", "1", "2"));
        }

        [Fact]
        public void CourseHasOneTeacherInASection()
        {
            Assert.Contains(Green, _layer.AssignCourse("2", "1", "2", "3"));

            Assert.Single(Db.DbTeacherCourseDetailsObject.Where(m => m.UserId == 3 && m.CourseId == 2));
            Assert.Contains("already assigned to other Teacher", _layer.AssignCourse("1", "1", "2", "3"));
        }
    }
}
