using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using JALNORIO.Business_Layer;
using JALNORIO.Controllers;
using JALNORIO.Models;
using Xunit;

namespace JALNORIO.Tests
{
    public class DepartmentTests : TestBase
    {
        private readonly DepartmentController _controller;

        public DepartmentTests()
        {
            Login("admin");
            _controller = Controller(new DepartmentController());
        }

        private string Rows()
        {
            return (string)((JsonResult)_controller.GetAllDepartments()).Data;
        }

        [Fact]
        public void DepartmentsAreListedWithTheirEditAndDeleteActions()
        {
            var rows = Rows();

            Assert.Contains("<td>Computer Science</td>", rows);
            Assert.Contains("EditDepartment(\"1\")", rows);
            Assert.Contains("DeleteDepartment(\"1\")", rows);
        }

        [Fact]
        public void AddedDepartmentIsListed()
        {
            Assert.Contains(Green, Message(_controller.UpdateDepartment(new Departments { DepartmentName = "Physics" })));

            Assert.Contains("<td>Physics</td>", Rows());
        }

        [Fact]
        public void EditedDepartmentKeepsItsCreationDate()
        {
            var before = (Departments)((JsonResult)_controller.EditDepartment("1")).Data;

            Assert.Contains(Green, Message(_controller.UpdateDepartment(new Departments { DepartmentId = 1, DepartmentName = "Informatics" })));

            var after = (Departments)((JsonResult)_controller.EditDepartment("1")).Data;
            Assert.Equal("Informatics", after.DepartmentName);
            Assert.Equal(before.CreationDate, after.CreationDate);
            Assert.NotNull(after.LastUpdated);
        }

        [Fact]
        public void UnusedDepartmentIsDeleted()
        {
            _controller.UpdateDepartment(new Departments { DepartmentName = "Physics" });
            var id = Db.DbDepartmentObject.Single(m => m.DepartmentName == "Physics").DepartmentId;

            Assert.Contains(Green, Message(_controller.DeleteDepartment(id.ToString())));

            Assert.DoesNotContain("Physics", Rows());
        }

        [Fact]
        public void DepartmentInUseIsNotDeleted()
        {
            Assert.Contains("can't be deleted", Message(_controller.DeleteDepartment("1")));
        }

        [Fact]
        public void AFailedSaveLeavesTheRepositoryUsable()
        {
            var layer = new DepartmentBusinessLayer();
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Assert.Contains("not Added", layer.UpdateDepartmentInfo(new Departments()));
            }

            Assert.Contains(Green, layer.UpdateDepartmentInfo(new Departments { DepartmentName = "Physics" }));
        }

        [Fact]
        public void DepartmentsForTheDropDownAreSortedByName()
        {
            var layer = new DepartmentBusinessLayer();
            layer.UpdateDepartmentInfo(new Departments { DepartmentName = "Biology" });

            Assert.Equal(new[] { "Biology", "Computer Science" }, layer.GetAllDepartmentForDropDownList().Select(m => m.Text));
        }
    }
}
