/*
 * Exercises the user business layer against seeded data: listing users as HTML table rows, adding
 * teachers and students, refusing a duplicate email or user name, editing an existing user, and
 * deleting users depending on course assignments. xUnit builds a fresh instance per test, so each
 * test starts logged in as admin. Login, Green and Db come from TestBase, and most checks are
 * substring matches on returned HTML or messages.
 */
using System.Linq;
using JALNORIO.Business_Layer;
using JALNORIO.Models;
using Xunit;

namespace JALNORIO.Tests
{
    public class UsersTests : TestBase
    {
        private readonly UsersBusinessLayer _layer;

        public UsersTests()
        {
            // Logs in as admin before the layer is created, so every test begins from the admin
            // session.
            Login("admin");
            _layer = new UsersBusinessLayer();
        }

        private static UserDetails NewUser(int roleId, string name)
        {
            return new UserDetails
            {
                RegisterViewModel = new RegisterModel { FirstName = "New", LastName = "User", EmailAddress = name + "@jalnorio.example", UserName = name, Password = name + "123", RoleId = roleId },
                StudentViewModel = new StudentAttributes { DepartmentId = 1, RollNumber = "CS-002", Semester = 3 }
            };
        }

        [Fact]
        public void UsersAreListedWithTheirRoleName()
        {
            var rows = _layer.GetAllUsersInfo();

            Assert.Contains("<td>admin</td><td>Administrator</td>", rows);
            Assert.Contains("<td>student</td><td>Student</td>", rows);
            Assert.Contains("<td>teacher</td><td>Teacher</td>", rows);
            // Row actions carry the user id as a quoted string.
            Assert.Contains("EditUser(\"3\")", rows);

            var details = NewUser(3, "teacher2");
            // Markup in a first name must come back HTML-encoded in the list, so it shows as text
            // rather than tags.
            details.RegisterViewModel.FirstName = "<b>New</b>";
            _layer.UpdateUsersInfo(details);
            Assert.Contains("<td>&lt;b&gt;New&lt;/b&gt;</td>", _layer.GetAllUsersInfo());
        }

        [Fact]
        public void AddedTeacherCanLogIn()
        {
            Assert.Contains(Green, _layer.UpdateUsersInfo(NewUser(3, "teacher2")));

            // A successful login with the new name and password shows the account was stored with
            // role 3.
            Assert.Equal(3, Login("teacher2").RoleId);
        }

        [Fact]
        public void AddedStudentHasTheirStudentDetails()
        {
            Assert.Contains(Green, _layer.UpdateUsersInfo(NewUser(2, "student2")));

            var id = Login("student2").UserId;
            Assert.Equal("CS-002", _layer.GetRequestedOneUserInfo(id.ToString()).StudentViewModel.RollNumber);
        }

        [Fact]
        public void EmailOrUserNameTakenIsRefused()
        {
            var details = NewUser(3, "teacher");
            // The email clash is reported first; changing only the email then exposes the user
            // name clash.
            Assert.Contains("This Email already exists", _layer.UpdateUsersInfo(details));
            details.RegisterViewModel.EmailAddress = "other@jalnorio.example";
            Assert.Contains("This UserName already exists", _layer.UpdateUsersInfo(details));
        }

        [Fact]
        public void EditedStudentKeepsEmailAndRoleAndGetsNewDetails()
        {
            var details = NewUser(1, "renamed");
            // A ModelId of 2 makes this an edit of user 2, and the asserts below expect the new
            // email and role 1 to be ignored while the name and semester change.
            details.RegisterViewModel.ModelId = 2;

            Assert.Contains(Green, _layer.UpdateUsersInfo(details));

            var user = _layer.GetRequestedOneUserInfo("2");
            Assert.Equal("student@jalnorio.example", user.RegisterViewModel.EmailAddress);
            Assert.Equal(2, user.RegisterViewModel.RoleId);
            Assert.Equal("New", user.RegisterViewModel.FirstName);
            Assert.Equal(3, user.StudentViewModel.Semester);
        }

        [Fact]
        public void UserWithoutCoursesIsDeleted()
        {
            _layer.UpdateUsersInfo(NewUser(2, "student2"));
            // The id is read straight from the database because DeleteUser takes it as a string.
            var id = Db.DbUserObject.Single(m => m.UserName == "student2").UserId;

            Assert.Contains(Green, _layer.DeleteUser(id.ToString()));

            Assert.False(_layer.UserExists("student2", "DisplayName"));
        }

        [Fact]
        public void UserWithCoursesIsNotDeleted()
        {
            // The seeded user 3 has courses assigned, so deletion is refused.
            Assert.Contains("Course/s are assigned", _layer.DeleteUser("3"));
        }
    }
}
