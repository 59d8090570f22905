/*
 * Stored feedback answer: the four Key properties form one composite key. The Column orders fix
 * the key sequence, so each user holds one OptionId per question per course section.
 */
namespace JALNORIO.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class FeedbackFormResults
    {
        [Column(Order = 0)]
        [Key]
        public int UserId { get; set; }
        [Column(Order = 1)]
        [Key]
        public int CourseId { get; set; }
        [Column(Order = 2)]
        [Key]
        public int SectionId { get; set; }
        [Column(Order = 3)]
        [Key]
        public int QuestionId { get; set; }
        public int OptionId { get; set; }
    }
}
