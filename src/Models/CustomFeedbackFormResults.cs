/*
 * One feedback answer with its question text. Unlike FeedbackFormResults, it has no section id and
 * no key attributes.
 */
namespace JALNORIO.Models
{
   public class CustomFeedbackFormResults
    {
        public int UserId { get; set; }
        public int CourseId { get; set; }
        public string QuestionText { get; set; }   
        public int QuestionId { get; set; }  
        public int OptionId { get; set; }
    }
}
