/*
 * Serves the login, logout, forgot-password and profile pages, passing requests to
 * UsersBusinessLayer and returning either views or JSON objects whose ValidationMessage holds an
 * HTML snippet. A successful Login stores the user in session, and the profile actions depend on
 * that through the business layer.
 */
using System;
using System.Web;
using System.Web.Mvc;
using JALNORIO.Business_Layer;
using JALNORIO.Models;
using System.Web.Services;
namespace JALNORIO.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// Built together with the controller, so its captured session user is whoever was logged
        /// in when the request arrived.
        /// </summary>
        private readonly UsersBusinessLayer _objUserBusinessLayer = new UsersBusinessLayer();

        [AllowAnonymous]
        public ActionResult Index()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult ForgotPassword()
        {
            return View();
        }

        [WebMethod(EnableSession = false)]
        public ActionResult SendPassword(LoginModel email)
        {
            var validationMessage = _objUserBusinessLayer.RetrievePassword(email.EmailAddress);
            // Concatenating with an empty string turns a null message into an empty string.
            return Json(new { ValidationMessage = ""+ validationMessage }, JsonRequestBehavior.AllowGet);
            
        }

        [HttpPost]
        public ActionResult Login(LoginModel model)
        {
            // Invalid input and wrong credentials both fall through to the same JSON error.
            if (ModelState.IsValid)
            {
                var user = _objUserBusinessLayer.LoginAuthentication(model.EmailAddress, model.Password);
                if (user != null)
                {
                    return View("Index");
                }
              }
            return Json(new { ValidationMessage = "<p style=\"color:red;font-weight:bold;\">The Email Address or Password provided is Incorrect.</p>" }, JsonRequestBehavior.AllowGet);
        }

        [AllowAnonymous]
        public ActionResult LogOff()
        {
            // Clear empties the values for the rest of this request; Abandon ends the session once
            // the request completes.
            Session.Clear();
            Session.Abandon();
            return RedirectToAction("Index", "Account");
        }

        [AllowAnonymous]
        public ActionResult Welcome()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult UserProfile()
        {
            ViewBag.SelectedTab = "UserProfile";
            ViewBag.DepartmentList = _objUserBusinessLayer.GetAllDepartmentsForDropDownList();
            // GetCurrentUserInfo reads the session user captured at construction, so this action
            // needs a logged-in user.
            return View(_objUserBusinessLayer.GetCurrentUserInfo());
        }

        [ValidateAntiForgeryToken]
        [AllowAnonymous]
        [HttpPost]
        public ActionResult UpdateProfile(UserDetails user)
        {
            // Checked here because the business layer's UpdateProfile takes id, email, role and
            // username from the session user.
            if (Session["User"] == null)
            {
                return Json(new { ValidationMessage = "<p style=\"color:red;font-weight:bold;\">Profile is not Updated successfully. Please try again later.</p>" }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { ValidationMessage = "" + _objUserBusinessLayer.UpdateProfile(user) }, JsonRequestBehavior.AllowGet);
        }
    }
}
