/*
 * Reads and writes department records through an IDepartmentRepository, which is the only state
 * the class holds. The parameterless constructor plugs in a DepartmentRepository, and the other
 * constructor accepts any implementation. Listing methods return either raw HTML table rows, built
 * by string concatenation for an admin page to insert, or SelectListItem lists for drop-downs.
 * Add, update and delete return a green or red HTML paragraph instead of throwing on a false
 * repository result. Ids arrive as strings and are parsed with Convert.ToInt32 before reaching the
 * repository.
 */
using JALNORIO.Data_Layer.DepartmentReposiotry;
using JALNORIO.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace JALNORIO.Business_Layer
{
    public class DepartmentBusinessLayer
    {
        private readonly IDepartmentRepository _departmentRepository;
        public DepartmentBusinessLayer() : this(new DepartmentRepository())
        {
        }
        public DepartmentBusinessLayer(IDepartmentRepository departmentRepo)
        {
            _departmentRepository = departmentRepo;
        }
        
        /// <summary>
        /// this method return all department details
        /// </summary>
        /// <returns></returns>
        public string GetAllDepartmentsInfo()
        {
            // GetAll must return a List, because IndexOf is called on it below.
            var objDepartments = _departmentRepository.GetAll<Departments>();
            var strForm = "";
            
            foreach (var item in objDepartments)
            {
                strForm += "<tr>";
                // The row number is the item's zero-based position found by IndexOf, plus one, so
                // the third department shows 3.
                strForm += "<td style=\"text-align:center;\">" + (objDepartments.IndexOf(item) + 1) + "</td>";
                // Only the name is HTML-encoded; the dates and the id are written in their default
                // string form.
                strForm += "<td>" + HttpUtility.HtmlEncode(item.DepartmentName) + "</td>";
                strForm += "<td>" + item.CreationDate + "</td>";
                strForm += "<td>" + item.LastUpdated + "</td>";
                // The edit and delete icons call the page's EditDepartment and DeleteDepartment
                // script functions, passing the id as a quoted string.
                strForm += "<td style=\"text-align:center;\">" +
                           "<img src='../Images/edit.png' style='cursor:pointer;' title=\"Edit Department\" onclick='EditDepartment(\"" + item.DepartmentId +"\");' />" +
                           "<img src='../Images/delete_icon.png' style='cursor:pointer;padding-left:2em' title=\"Delete Department\" onclick='DeleteDepartment(\"" + item.DepartmentId +"\");' />"
                           + "</td>";
                strForm += "</tr>";
            }

            return strForm;
        }
        /// <summary>
        /// this method get all department list 
        /// </summary>
        /// <returns>list of departments</returns>
        public List<SelectListItem> GetAllDepartmentForDropDownList()
        {
            // Sorts by name before mapping, so the drop-down is alphabetical; the value uses the
            // invariant culture, so the id text does not depend on server culture.
            var objDepartments = _departmentRepository.GetAll<Departments>().OrderBy(m => m.DepartmentName);
            return (from t in objDepartments select new SelectListItem()
            {
                Text = t.DepartmentName,
                Value = t.DepartmentId.ToString(System.Globalization.CultureInfo.InvariantCulture)
            })
                .ToList();
        }
        /// <summary>
        /// This method add or update department details
        /// </summary>
        /// <param name="objDepartmentModel">data of department</param>
        /// <returns>response in html</returns>
        public string UpdateDepartmentInfo(Departments objDepartmentModel)
        {
            var status = false;
            // Only the id and name are copied from the input; the dates are set below depending on
            // whether this is an insert or an update.
            var department = new Departments
            {
                DepartmentId = objDepartmentModel.DepartmentId,
                DepartmentName = objDepartmentModel.DepartmentName
            };

            // A non-zero id means update; an id of 0 falls through to the insert path.
            if (objDepartmentModel.DepartmentId != 0)
            {
                // The stored row is reloaded to keep its original CreationDate; this relies on a
                // row with that id existing.
                var objData = _departmentRepository.GetSingleRowById<Departments>(objDepartmentModel.DepartmentId);
                department.CreationDate = objData.CreationDate;
                department.LastUpdated = DateTime.Now;
                status = _departmentRepository.Edit(department);
                return status
                    ? "<p style=\"color:green;font-weight:bold;\">Department is Updated successfully.</p>"
                    : "<p style=\"color:red;font-weight:bold;\">Department is not Updated successfully. Please try again later.</p>";
            }
            // New rows get the current time as CreationDate; LastUpdated is not set on this path.
            department.CreationDate = DateTime.Now;
            status = _departmentRepository.Add(department);
            return status
                ? "<p style=\"color:green;font-weight:bold;\">Department is Added successfully.</p>"
                : "<p style=\"color:red;font-weight:bold;\">Department is not Added successfully. Please try again later.</p>";


        }
        /// <summary>
        /// this method return department details of ID
        /// </summary>
        /// <param name="id">department id</param>
        /// <returns>department details</returns>
        public Departments GetOneDepartmentInfo(string id)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and yields 0 for a null
            // string.
            return _departmentRepository.GetSingleRowById<Departments>(Convert.ToInt32(id));
        }

        /// <summary>
        /// This method delete the department details
        /// </summary>
        /// <param name="id">department id</param>
        /// <returns>response in html</returns>
        public string DeleteDepartment(string id)
        {
            // Any false result from Delete is reported as the department still having users taking
            // courses in it.
            var status = _departmentRepository.Delete<Departments>(Convert.ToInt32(id));
            if (!status)
                return "<p style=\"color:red;font-weight:bold;\">Department can't be deleted. Because Users are taking course in this Department.</p>";
            return "<p style=\"color:green;font-weight:bold;\">Department is Deleted successfully.</p>";
        }
    }

}
