namespace JALNORIO.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class Departments
    {
        [Key]
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
