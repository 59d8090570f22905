/*
 * Exposes department listing, lookup, save and delete as JSON endpoints over
 * DepartmentBusinessLayer, along with the page that hosts them. The save and delete actions wrap
 * the returned message in a ValidationMessage object.
 */
using System;
using System.Web;
using System.Web.Mvc;
using JALNORIO.Business_Layer;
using JALNORIO.Models;

namespace JALNORIO.Controllers
{
    public class DepartmentController : Controller
    {
        private readonly DepartmentBusinessLayer _objDepartmentBusinessLayer = new DepartmentBusinessLayer();
        public ActionResult DepartmentIndex()
        {
            ViewBag.SelectedTab = "Departments";
            return View();
        }

        [HttpPost]
        public ActionResult GetAllDepartments()
        {
            return Json(_objDepartmentBusinessLayer.GetAllDepartmentsInfo());
        }

        /// <summary>
        /// This action has no HttpPost attribute, but Json without JsonRequestBehavior.AllowGet
        /// makes MVC reject GET requests, so the lookup works only when posted.
        /// </summary>
        public ActionResult EditDepartment(String id)
        {
            return Json(_objDepartmentBusinessLayer.GetOneDepartmentInfo(id));
        }

        [HttpPost]
        public ActionResult UpdateDepartment(Departments objDepartmentModel)
        {
            var validationMessage = _objDepartmentBusinessLayer.UpdateDepartmentInfo(objDepartmentModel);
            return Json(new { ValidationMessage = "" + validationMessage }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult DeleteDepartment(string id)
        {
            var validationMessage = _objDepartmentBusinessLayer.DeleteDepartment(id);
            return Json(new { ValidationMessage = "" + validationMessage }, JsonRequestBehavior.AllowGet);
        }

    }
}
