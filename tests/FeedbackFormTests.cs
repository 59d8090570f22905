/*
 * Tests the admin's feedback-question actions and the student's form submission through
 * FeedbackFormController, reading each outcome from the JsonResult or ViewResult it returns. Each
 * test logs in first as admin or student, because the controller works for the session's user.
 * Admin listings come back as one string of HTML table rows, so the checks match cell and button
 * fragments. The submission tests check the saved answers, the submitted state, and a form with
 * one failing answer that must leave nothing saved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using JALNORIO.Controllers;
using JALNORIO.Models;
using Xunit;

namespace JALNORIO.Tests
{
    public class FeedbackFormTests : TestBase
    {
        private string Rows()
        {
            // The action's Data is the table body as a single HTML string, so the callers search
            // it for fragments instead of parsing it.
            return (string)((JsonResult)Controller(new FeedbackFormController()).GetAllQuestionsForAdmin()).Data;
        }

        [Fact]
        public void QuestionsAreListedWithTheirEditAndDeleteActions()
        {
            Login("admin");

            var rows = Rows();

            Assert.Contains("<td>The course was well organised.</td>", rows);
            // The question id is written quoted into each row's edit and delete call, so question
            // 1 shows up as "1".
            Assert.Contains("EditFeedbackForm(\"1\")", rows);
            Assert.Contains("DeleteFeedbackForm(\"1\")", rows);
        }

        [Fact]
        public void AddedQuestionIsListed()
        {
            Login("admin");

            Assert.Contains(Green, Message(Controller(new FeedbackFormController()).UpdateFeedbackForm(new FeedbackForm { QuestionText = "Was the pace right?" })));

            Assert.Contains("<td>Was the pace right?</td>", Rows());
        }

        [Fact]
        public void EditedQuestionIsShown()
        {
            Login("admin");
            var controller = Controller(new FeedbackFormController());

            Assert.Contains(Green, Message(controller.UpdateFeedbackForm(new FeedbackForm { QuestionId = 1, QuestionText = "The course was clear." })));

            // Reading the question back through the edit action shows the stored text, not only
            // the success message.
            Assert.Equal("The course was clear.", ((FeedbackForm)((JsonResult)controller.EditQuestionInFeedbackForm("1")).Data).QuestionText);
        }

        [Fact]
        public void UnansweredQuestionIsDeleted()
        {
            Login("admin");
            var controller = Controller(new FeedbackFormController());

            // Question 3 has no answers in this test, and the seeded state comes back after each
            // test, so it may be deleted.
            Assert.Contains(Green, Message(controller.DeleteQuestionInFeedbackForm("3")));

            Assert.DoesNotContain("I would recommend this course.", Rows());
        }

        [Fact]
        public void AnsweredQuestionIsNotDeleted()
        {
            Login("student");
            // One submitted answer to question 1 is enough to keep that question from being
            // deleted.
            Controller(new FeedbackFormController()).SubmitFeedbackForm(Answers(1, 4, 5, 3));
            Login("admin");

            Assert.Contains("not Deleted", Message(Controller(new FeedbackFormController()).DeleteQuestionInFeedbackForm("1")));
        }

        [Fact]
        public void StudentFormOffersTheStudentsCoursesAndAllQuestions()
        {
            Login("student");
            var controller = Controller(new FeedbackFormController());

            // The model lists the questions in id order 1, 2, 3, and ViewBag.CourseList offers
            // only the logged-in student's course.
            var questions = (List<CustomFeedbackFormResults>)((ViewResult)controller.FeedbackFormStudent()).Model;

            Assert.Equal(new[] { "Programming" }, ((List<SelectListItem>)controller.ViewBag.CourseList).Select(m => m.Text));
            Assert.Equal(new[] { 1, 2, 3 }, questions.Select(m => m.QuestionId));
        }

        [Fact]
        public void FormIsSubmittedOnceAndRefusedTheSecondTime()
        {
            Login("student");
            var controller = Controller(new FeedbackFormController());
            Assert.Equal("OK", Message(controller.CheckFormSubmitted("1")));

            Assert.Contains(Green, Message(controller.SubmitFeedbackForm(Answers(1, 4, 5, 3))));

            // The student is user 2; the answers carried no section, so SectionId 1 (section A,
            // where the student takes course 1) was filled in by the submit.
            var saved = Db.DbFeedbackFormResultsObject.Where(m => m.UserId == 2).OrderBy(m => m.QuestionId).ToList();
            Assert.Equal(new[] { 4, 5, 3 }, saved.Select(m => m.OptionId));
            Assert.All(saved, m => Assert.Equal(1, m.SectionId));
            // Once saved, the same course reports the form as submitted, and a second submit is
            // refused.
            Assert.Contains("already <b>Submitted</b>", Message(controller.CheckFormSubmitted("1")));
            Assert.Contains("not Submitted", Message(controller.SubmitFeedbackForm(Answers(1, 4, 5, 3))));
        }

        [Fact]
        public void AFormWithAFailingAnswerSavesNoneOfIt()
        {
            Login("student");
            var controller = Controller(new FeedbackFormController());
            var answers = Answers(1, 4, 5);
            // Question 99 is not seeded, so this fourth answer fails after three valid ones.
            answers.Add(new FeedbackFormResults { CourseId = 1, QuestionId = 99, OptionId = 1 });

            // The submit runs with no ambient transaction, so its failure cannot abort the test's
            // own scope; the "OK" check afterwards shows that none of the three valid answers was
            // kept.
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Assert.Contains("not Submitted", Message(controller.SubmitFeedbackForm(answers)));
            }

            Assert.Equal("OK", Message(controller.CheckFormSubmitted("1")));
        }
    }
}
