/*
 * Manages feedback questions and students' feedback answers through an IFeedbackFormRepository.
 * The signed-in UserSession is read from the ASP.NET session when the object is constructed. That
 * user's id scopes the course list and the already-submitted check, and it is stamped onto every
 * submitted answer. Admin methods return HTML table rows or colored status paragraphs, following
 * the same add-or-update-by-id pattern used for other records. Submission inserts all answers
 * inside one TransactionScope, so they are committed together or not at all.
 */
using JALNORIO.Data_Layer.FeedbackFormReposiotry;
using JALNORIO.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;

namespace JALNORIO.Business_Layer
{
    public class FeedbackFormBusinessLayer
    {
        private readonly IFeedbackFormRepository _feedbackformRepository;
        public FeedbackFormBusinessLayer() : this(new FeedbackFormRepository())
        {
        }
        /// <summary>
        /// A field initializer runs with either constructor, so the object must be created during a
        /// request that has a session. A missing "User" entry leaves this null, and later member
        /// access then throws; an entry of another type makes the cast throw.
        /// </summary>
        private readonly UserSession _currentUser = (UserSession)HttpContext.Current.Session["User"];
        public FeedbackFormBusinessLayer(IFeedbackFormRepository feedbackRepo)
        {
            _feedbackformRepository = feedbackRepo;
        }

        /// <summary>
        /// this method return all FeedbackForm questions for student
        /// </summary>
        /// <returns></returns>
        public List<CustomFeedbackFormResults> GetAllQuestions()
        {
            var listResult = new List<CustomFeedbackFormResults>();
            var objFeedbackForm = _feedbackformRepository.GetAll<FeedbackForm>();
            // Only the id and text are filled in; the other result fields keep their defaults for
            // the student form to supply.
            listResult.AddRange(objFeedbackForm.Select(objData => new CustomFeedbackFormResults
            {
                QuestionId = objData.QuestionId,
                QuestionText = objData.QuestionText
            }));
            return listResult;
        }
        /// <summary>
        /// this method return all FeedbackForm questions for admin portal
        /// </summary>
        /// <returns></returns>
        public string GetAllQuestionsForAdmin()
        {
            var objFeedbackForm = _feedbackformRepository.GetAll<FeedbackForm>();
            var strForm = "";
            
            foreach (var item in objFeedbackForm)
            {
                strForm += "<tr>";
                // The row number is the zero-based IndexOf position plus one; only the question
                // text is HTML-encoded.
                strForm += "<td style=\"text-align:center;\">" + (objFeedbackForm.IndexOf(item) + 1) + "</td>";
                strForm += "<td>" + HttpUtility.HtmlEncode(item.QuestionText) + "</td>";
                strForm += "<td>" + item.CreationDate + "</td>";
                strForm += "<td>" + item.LastUpdated + "</td>";
                // The icons call the page's EditFeedbackForm and DeleteFeedbackForm script
                // functions, passing the question id as a quoted string.
                strForm += "<td style=\"text-align:center;\">" +
                           "<img src='../Images/edit.png' style='cursor:pointer;' title=\"Edit FeedbackForm\" onclick='EditFeedbackForm(\"" + item.QuestionId +"\");' />" +
                           "<img src='../Images/delete_icon.png' style='cursor:pointer;padding-left:2em' title=\"Delete FeedbackForm\" onclick='DeleteFeedbackForm(\"" + item.QuestionId +"\");' />"
                           + "</td>";
                strForm += "</tr>";
            }

            return strForm;
        }
        /// <summary>
        /// this method get all courses of the current user
        /// </summary>
        /// <returns>list of courses</returns>
        public List<SelectListItem> GetAllCoursesForDropDownList()
        {
            // Courses are limited to those the repository returns for the signed-in user's id.
            var objCourseFeedbackForm = _feedbackformRepository.GetAllCourses(_currentUser.UserId);
            return (from t in objCourseFeedbackForm select new SelectListItem()
            {
                Text = t.CourseName,
                Value = t.CourseId.ToString(System.Globalization.CultureInfo.InvariantCulture)
            })
                .ToList();
        }
        /// <summary>
        /// This method add or update FeedbackForm details
        /// </summary>
        /// <param name="objFeedbackFormModel">data of FeedbackForm</param>
        /// <returns>response in html</returns>
        public string UpdateFeedbackForm(FeedbackForm objFeedbackFormModel)
        {
            var status = false;
            // Only the id and text are copied; the dates are set below by path.
            var question = new FeedbackForm
            {
                QuestionId = objFeedbackFormModel.QuestionId,
                QuestionText = objFeedbackFormModel.QuestionText
            };

            // A non-zero QuestionId updates the existing question, and 0 inserts a new one.
            if (objFeedbackFormModel.QuestionId != 0)
            {
                // The stored row is reloaded to keep its CreationDate, which assumes a question
                // with this id exists.
                var objData = _feedbackformRepository.GetSingleRowById<FeedbackForm>(objFeedbackFormModel.QuestionId);
                question.CreationDate = objData.CreationDate;
                question.LastUpdated = DateTime.Now;
                status = _feedbackformRepository.Edit(question);
                return status
                    ? "<p style=\"color:green;font-weight:bold;\">Question is Updated successfully.</p>"
                    : "<p style=\"color:red;font-weight:bold;\">Question is not Updated successfully. Please try again later.</p>";
            }
            // New questions get the current time as CreationDate; LastUpdated is not set on this
            // path.
            question.CreationDate = DateTime.Now;
            status = _feedbackformRepository.Add(question);
            return status
                ? "<p style=\"color:green;font-weight:bold;\">Question is Added successfully.</p>"
                : "<p style=\"color:red;font-weight:bold;\">Question is not Added successfully. Please try again later.</p>";


        }
        /// <summary>
        /// this method return FeedbackForm details of ID
        /// </summary>
        /// <param name="id">FeedbackForm id</param>
        /// <returns>FeedbackForm details</returns>
        public FeedbackForm GetOneQuestionInFeedbackForm(string id)
        {
            // A non-numeric id throws FormatException, and a null id is parsed as 0.
            return _feedbackformRepository.GetSingleRowById<FeedbackForm>(Convert.ToInt32(id));
        }

        /// <summary>
        /// This method delete the FeedbackForm details
        /// </summary>
        /// <param name="id">FeedbackForm id</param>
        /// <returns>response in html</returns>
        public string DeleteQuestionInFeedbackForm(string id)
        {
            var status = _feedbackformRepository.Delete<FeedbackForm>(Convert.ToInt32(id));
            return status
                    ? "<p style=\"color:green;font-weight:bold;\">Question is Deleted successfully.</p>"
                    : "<p style=\"color:red;font-weight:bold;\">Question is not Deleted successfully. Please try again later.</p>";
        }

        /// <summary>
        /// This method check whether the feedback form is submitted or not
        /// </summary>
        /// <param name="id">course id</param>
        /// <returns>submitted or not</returns>
        public string CheckFormSubmitted(string id)
        {
            // The course id comes from the caller, and the user id from the session.
            var result = _feedbackformRepository.CheckFormSubmitted(Convert.ToInt32(id),_currentUser.UserId);
            // A null result means there is no earlier submission for this course and user, so the
            // method returns the plain text OK; otherwise it returns an HTML error paragraph.
            return result == null
                    ? "OK"
                    : "<p style=\"color:red;font-weight:bold;\">Feedback Form is already <b>Submitted</b>.</p>";
        }

        /// <summary>
        /// This method Insert Feedback Form response
        /// </summary>
        /// <param name="objFeedbackForm">FeedbackForm details</param>
        /// <returns>response message in html</returns>
        public string SubmitFeedbackForm(List<FeedbackFormResults> objFeedbackForm)
        {
            var status = false;
            var errorCount = 0;
            // The section is found from the first answer's CourseId, so the list must be
            // non-empty, and all answers are treated as belonging to that course and section.
            var objSectionDetails = _feedbackformRepository.GetSection(Convert.ToInt32(objFeedbackForm[0].CourseId),_currentUser.UserId);
            // Inserts made on connections enlisted in this scope are rolled back when it is
            // disposed without Complete being called.
            using (var transactionScope = new TransactionScope()) 
            {
                foreach (var data in objFeedbackForm) 
                {
                    // The section and user are always overwritten with server-side values,
                    // whatever the posted answers contained.
                    data.SectionId = objSectionDetails.SectionId;
                    data.UserId = _currentUser.UserId;
                    // The loop keeps going after a failed insert and only counts it. For example,
                    // 10 answers with 2 failures give errorCount 2.
                    status = _feedbackformRepository.Add(data); 
                    if (!status)
                        errorCount++;
                }
                // Complete is called only when every insert succeeded; a single failure rolls back
                // the whole submission.
                if (errorCount == 0)
                {
                    transactionScope.Complete();
                }
            }

            // The message depends on errorCount; status holds only the last insert's result.
            return errorCount == 0
                ? "<p style=\"color:green;font-weight:bold;\">Feedback Form is Submitted successfully.</p>"
                : "<p style=\"color:red;font-weight:bold;\">Feedback Form is not Submitted successfully. Please try again later.</p>";
        }
    }

}
