/*
 * Uses SectionBusinessLayer directly, without a controller, to list, add, edit and delete
 * sections. xUnit builds a new instance for every test, so the constructor's admin login and a
 * fresh layer apply to each one. Section 1, named A, is seeded and already used by course
 * assignments.
 */
using System.Linq;
using JALNORIO.Business_Layer;
using JALNORIO.Models;
using Xunit;

namespace JALNORIO.Tests
{
    public class SectionTests : TestBase
    {
        private readonly SectionBusinessLayer _layer;

        public SectionTests()
        {
            Login("admin");
            _layer = new SectionBusinessLayer();
        }

        [Fact]
        public void SectionsAreListedWithTheirEditAndDeleteActions()
        {
            var rows = _layer.GetAllSectionsInfo();

            // Only the end of the cell is matched, because its opening tag may carry attributes.
            Assert.Contains(">A</td>", rows);
            Assert.Contains("EditSection(\"1\")", rows);
            Assert.Contains("DeleteSection(\"1\")", rows);
        }

        [Fact]
        public void AddedSectionIsOfferedByName()
        {
            Assert.Contains(Green, _layer.UpdateSectionInfo(new Section { SectionName = "B" }));

            // The drop-down gives the names in order, the seeded A first.
            Assert.Equal(new[] { "A", "B" }, _layer.GetAllSectionForDropDownList().Select(m => m.Text));
        }

        [Fact]
        public void EditedSectionKeepsItsCreationDate()
        {
            var before = _layer.GetOneSectionInfo("1");

            Assert.Contains(Green, _layer.UpdateSectionInfo(new Section { SectionId = 1, SectionName = "A1" }));

            var after = _layer.GetOneSectionInfo("1");
            Assert.Equal("A1", after.SectionName);
            // The update leaves CreationDate untouched when it edits an existing section.
            Assert.Equal(before.CreationDate, after.CreationDate);
        }

        [Fact]
        public void UnusedSectionIsDeleted()
        {
            _layer.UpdateSectionInfo(new Section { SectionName = "B" });
            // The add returns only a message, so the new id is looked up by name.
            var id = Db.DbSectionObject.Single(m => m.SectionName == "B").SectionId;

            Assert.Contains(Green, _layer.DeleteSection(id.ToString()));

            Assert.Null(_layer.GetOneSectionInfo(id.ToString()));
        }

        [Fact]
        public void SectionInUseIsNotDeleted()
        {
            // Section 1 holds the seeded course assignments, so deleting it is refused.
            Assert.Contains("can't be deleted", _layer.DeleteSection("1"));
        }
    }
}
