/*
 * Handles section records through an ISectionRepository, which the parameterless constructor sets
 * to a SectionRepository. Reads become either HTML table rows for the admin page or name-sorted
 * SelectListItem entries. Saves choose insert or update by whether the id is zero, and they report
 * the outcome as a colored HTML paragraph. Ids passed as strings are parsed with Convert.ToInt32.
 */
using JALNORIO.Data_Layer.SectionReposiotry;
using JALNORIO.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace JALNORIO.Business_Layer
{
    public class SectionBusinessLayer
    {
        private readonly ISectionRepository _sectionRepository;
        public SectionBusinessLayer() : this(new SectionRepository())
        {
        }
        public SectionBusinessLayer(ISectionRepository sectionRepo)
        {
            _sectionRepository = sectionRepo;
        }
        
        /// <summary>
        /// this method return all Section details
        /// </summary>
        /// <returns></returns>
        public string GetAllSectionsInfo()
        {
            // This must be a List, because IndexOf is used for the row numbers.
            var objSections = _sectionRepository.GetAll<Section>();
            var strForm = "";
            
            foreach (var item in objSections)
            {
                strForm += "<tr>";
                // The row number is the zero-based position plus one, so the first section shows
                // 1.
                strForm += "<td style=\"text-align:center;\">" + (objSections.IndexOf(item) + 1) + "</td>";
                // The section name is HTML-encoded and centered; the dates are written in their
                // default string form.
                strForm += "<td style=\"text-align:center;\">" + HttpUtility.HtmlEncode(item.SectionName) + "</td>";
                strForm += "<td>" + item.CreationDate + "</td>";
                strForm += "<td>" + item.LastUpdated + "</td>";
                // The icons call the page's EditSection and DeleteSection script functions with
                // the section id as a quoted string.
                strForm += "<td style=\"text-align:center;\">" +
                           "<img src='../Images/edit.png' style='cursor:pointer;' title=\"Edit Section\" onclick='EditSection(\"" + item.SectionId +"\");' />" +
                           "<img src='../Images/delete_icon.png' style='cursor:pointer;padding-left:2em' title=\"Delete Section\" onclick='DeleteSection(\"" + item.SectionId +"\");' />"
                           + "</td>";
                strForm += "</tr>";
            }

            return strForm;
        }
        /// <summary>
        /// this method get all Section list 
        /// </summary>
        /// <returns>list of Sections</returns>
        public List<SelectListItem> GetAllSectionForDropDownList()
        {
            // Sorted by name; the id is formatted with the invariant culture for the option value.
            var objSections = _sectionRepository.GetAll<Section>().OrderBy(m => m.SectionName);
            return (from t in objSections
                select new SelectListItem()
                {
                    Text = t.SectionName,
                    Value = t.SectionId.ToString(System.Globalization.CultureInfo.InvariantCulture)
                })
                .ToList();
        }
        /// <summary>
        /// This method add or update section details
        /// </summary>
        /// <param name="objSectionModel">data of Section</param>
        /// <returns>response in html</returns>
        public string UpdateSectionInfo(Section objSectionModel)
        {
            var status = false;
            // Only the id and name are taken from the input; the dates are filled in per path
            // below.
            var section = new Section
            {
                SectionId = objSectionModel.SectionId,
                SectionName = objSectionModel.SectionName
            };

            // An id other than 0 updates the stored section, and 0 inserts it.
            if (objSectionModel.SectionId != 0)
            {
                // The original CreationDate is reloaded from the stored row, which must exist for
                // this id.
                var objData = _sectionRepository.GetSingleRowById<Section>(objSectionModel.SectionId);
                section.CreationDate = objData.CreationDate;
                section.LastUpdated = DateTime.Now;
                status = _sectionRepository.Edit(section);
                return status
                    ? "<p style=\"color:green;font-weight:bold;\">Section is Updated successfully.</p>"
                    : "<p style=\"color:red;font-weight:bold;\">Section is not Updated successfully. Please try again later.</p>";
            }
            // Inserted sections get the current time as CreationDate, and LastUpdated stays unset.
            section.CreationDate = DateTime.Now;
            status = _sectionRepository.Add(section);
            return status
                ? "<p style=\"color:green;font-weight:bold;\">Section is Added successfully.</p>"
                : "<p style=\"color:red;font-weight:bold;\">Section is not Added successfully. Please try again later.</p>";


        }
        /// <summary>
        /// this method return section details of ID
        /// </summary>
        /// <param name="id">Section id</param>
        /// <returns>Section details</returns>
        public Section GetOneSectionInfo(string id)
        {
            // A non-numeric id throws FormatException, and a null id is parsed as 0.
            return _sectionRepository.GetSingleRowById<Section>(Convert.ToInt32(id));
        }

        /// <summary>
        /// This method delete the section details
        /// </summary>
        /// <param name="id">Section id</param>
        /// <returns>response in html</returns>
        public string DeleteSection(string id)
        {
            // A false result is always reported as users still taking courses in the section.
            var status = _sectionRepository.Delete<Section>(Convert.ToInt32(id));
            if (!status)
                return "<p style=\"color:red;font-weight:bold;\">Section can't be deleted. Because Users are taking course in this Section.</p>";
            return "<p style=\"color:green;font-weight:bold;\">Section is Deleted successfully.</p>";
        }
    }

}
