/*
 * Hosts the admin and student feedback pages and the JSON endpoints behind them, all delegating to
 * FeedbackFormBusinessLayer. The admin side lists, looks up, saves and deletes questions. The
 * student side loads the questions and a course list, checks whether a form was already submitted
 * for an id, and submits a list of answers. Actions that return a message wrap the result in a
 * ValidationMessage object.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using JALNORIO.Business_Layer;
using JALNORIO.Models;

namespace JALNORIO.Controllers
{
    public class FeedbackFormController : Controller
    {
        private readonly FeedbackFormBusinessLayer _objFeedbackFormBusinessLayer = new FeedbackFormBusinessLayer();

        public ActionResult FeedbackFormAdmin()
        {
            ViewBag.SelectedTab = "FeedbackFormAdmin";
            return View();
        }

        public ActionResult FeedbackFormStudent()
        {
            ViewBag.SelectedTab = "FeedbackFormStudent";
            // The view reads this course list from ViewBag and receives the questions as its
            // model.
            ViewBag.CourseList = _objFeedbackFormBusinessLayer.GetAllCoursesForDropDownList();

            return View(_objFeedbackFormBusinessLayer.GetAllQuestions());
        }

        [HttpPost]
        public ActionResult GetAllQuestionsForAdmin()
        {
            return Json(_objFeedbackFormBusinessLayer.GetAllQuestionsForAdmin());
        }

        /// <summary>
        /// As with the other lookups without HttpPost, Json here uses MVC's default of refusing GET
        /// requests.
        /// </summary>
        public ActionResult EditQuestionInFeedbackForm(string id)
        {
            return Json(_objFeedbackFormBusinessLayer.GetOneQuestionInFeedbackForm(id));
        }

        [HttpPost]
        public ActionResult UpdateFeedbackForm(FeedbackForm objFeedbackFormModel)
        {
            var validationMessage = _objFeedbackFormBusinessLayer.UpdateFeedbackForm(objFeedbackFormModel);
            return Json(new { ValidationMessage = "" + validationMessage }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult DeleteQuestionInFeedbackForm(string id)
        {
            var validationMessage = _objFeedbackFormBusinessLayer.DeleteQuestionInFeedbackForm(id);
            return Json(new { ValidationMessage = "" + validationMessage }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult CheckFormSubmitted(string id)
        {
            var validationMessage = _objFeedbackFormBusinessLayer.CheckFormSubmitted(id);
            return Json(new { ValidationMessage = "" + validationMessage }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult SubmitFeedbackForm(List<FeedbackFormResults> objFeedbackForm)
        {
            // The model binder fills the list from the posted answers, and the whole list goes to
            // the business layer in a single call.
            return Json(new { ValidationMessage = "" + _objFeedbackFormBusinessLayer.SubmitFeedbackForm(objFeedbackForm) }, JsonRequestBehavior.AllowGet);
        }

    }
}
