namespace JALNORIO.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// The student's own details, keyed by the user id of the student's Users row.
    /// </summary>
    public class StudentAttributes
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int UserId { get; set; }
        public int DepartmentId { get; set; }
        public string RollNumber { get; set; }
        public int Semester { get; set; }
    }
}
