namespace JALNORIO.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// One question of the feedback form.
    /// </summary>
    public class FeedbackForm
    {
        [Key]
        public int QuestionId { get; set; }
        public string QuestionText { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
