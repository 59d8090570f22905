using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using JALNORIO.Business_Layer;
using JALNORIO.Controllers;
using JALNORIO.Models;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace JALNORIO.Tests
{
    public class AccountTests : TestBase
    {
        [Fact]
        public void LoginWithTheRightPasswordShowsIndexAndKeepsTheUser()
        {
            var result = Controller(new AccountController()).Login(new LoginModel { EmailAddress = "admin@jalnorio.example", Password = "admin123" });

            Assert.Equal("Index", ((ViewResult)result).ViewName);
            var user = (UserSession)HttpContext.Current.Session["User"];
            Assert.Equal("admin", user.UserName);
            Assert.Equal(1, user.RoleId);
        }

        [Fact]
        public void LoginWithAWrongPasswordIsRefused()
        {
            var result = Controller(new AccountController()).Login(new LoginModel { EmailAddress = "admin@jalnorio.example", Password = "wrong" });

            Assert.Contains("Incorrect", Message(result));
            Assert.Null(HttpContext.Current.Session["User"]);
        }

        [Fact]
        public void LogOffForgetsTheUser()
        {
            Login("admin");

            var result = (RedirectToRouteResult)Controller(new AccountController()).LogOff();

            Assert.Equal("Index", result.RouteValues["action"]);
            Assert.Null(HttpContext.Current.Session["User"]);
        }

        [Fact]
        public void UserProfileShowsTheStudentsDetailsAndDepartments()
        {
            Login("student");
            var controller = Controller(new AccountController());

            var profile = (UserDetails)((ViewResult)controller.UserProfile()).Model;

            Assert.Equal("student@jalnorio.example", profile.RegisterViewModel.EmailAddress);
            Assert.Equal("CS-001", profile.StudentViewModel.RollNumber);
            Assert.Equal(1, profile.StudentViewModel.DepartmentId);
            Assert.Contains((List<SelectListItem>)controller.ViewBag.DepartmentList, item => item.Text == "Computer Science" && item.Value == "1");
        }

        [Fact]
        public void UserProfileOfATeacherHasNoStudentDetails()
        {
            Login("teacher");

            var profile = (UserDetails)((ViewResult)Controller(new AccountController()).UserProfile()).Model;

            Assert.Equal("Tess", profile.RegisterViewModel.FirstName);
            Assert.Null(profile.StudentViewModel);
        }

        [Fact]
        public void UpdateProfileSavesTheNewPassword()
        {
            Login("teacher");
            var created = Db.DbUserObject.AsNoTracking().Single(m => m.UserId == 3).CreationDate;
            var details = new UserDetails { RegisterViewModel = new RegisterModel { FirstName = "Tessa", LastName = "Teacher", Password = "changed", PhoneNumber = "555-0199" } };

            Assert.Contains(Green, Message(Controller(new AccountController()).UpdateProfile(details)));

            var user = new UsersBusinessLayer().LoginAuthentication("teacher@jalnorio.example", "changed");
            Assert.Equal("teacher", user.UserName);
            Assert.Equal("Tessa", new UsersBusinessLayer().GetCurrentUserInfo().RegisterViewModel.FirstName);
            Assert.Equal(created, Db.DbUserObject.AsNoTracking().Single(m => m.UserId == 3).CreationDate);
        }

        [Fact]
        public void UpdateProfileWithoutAPasswordIsRefused()
        {
            Login("teacher");
            var details = new UserDetails { RegisterViewModel = new RegisterModel { FirstName = "Tessa" } };

            Assert.Contains(Red, Message(Controller(new AccountController()).UpdateProfile(details)));
        }

        [Fact]
        public void UpdateProfileWithoutALoginIsRefused()
        {
            var details = new UserDetails { RegisterViewModel = new RegisterModel { FirstName = "Tessa", Password = "changed" } };

            Assert.Contains(Red, Message(Controller(new AccountController()).UpdateProfile(details)));
        }
    }
}
