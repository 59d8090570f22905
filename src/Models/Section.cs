namespace JALNORIO.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Section
    {
        [Key]
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
