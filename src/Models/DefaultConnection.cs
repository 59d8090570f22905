namespace JALNORIO.Models
{
    using System.Configuration;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// The database context of every repository, on the PostgreSQL database that the connection
    /// string DefaultConnection names; each table bears its model's name.
    /// </summary>
    public class DefaultConnection : DbContext
    {
        /// <summary>
        /// Read once, the first time a context is made.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

        public DbSet<Users> DbUserObject { get; set; }
        public DbSet<Departments> DbDepartmentObject { get; set; }
        public DbSet<Section> DbSectionObject { get; set; }
        public DbSet<Course> DbCourseObject { get; set; }
        public DbSet<StudentAttributes> DbStudentAttributesObject { get; set; }
        public DbSet<StudentCourseDetails> DbStudentCourseDetailsObject { get; set; }
        public DbSet<TeacherCourseDetails> DbTeacherCourseDetailsObject { get; set; }
        public DbSet<FeedbackFormResults> DbFeedbackFormResultsObject { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConnectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackForm>();
            modelBuilder.Entity<RoleInfo>();
            modelBuilder.Entity<StudentCourseDetails>().HasKey(m => new { m.UserId, m.CourseId });
            modelBuilder.Entity<TeacherCourseDetails>().HasKey(m => new { m.CourseId, m.SectionId });
            modelBuilder.Entity<FeedbackFormResults>().HasKey(m => new { m.UserId, m.CourseId, m.SectionId, m.QuestionId });
            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            {
                entityType.SetTableName(entityType.ClrType.Name);
            }
        }
    }
}
