/*
 * Adds teacher queries to the generic repository: teacher list, course details, sections, courses
 * by user and section, and feedback results for one section and course. DeAssignCourse has the
 * same signature as the one in IStudentRepository.
 */
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;

namespace JALNORIO.Data_Layer.Teachers
{
    public interface ITeacherRepository : IGenericRepository
    {
        List<JALNORIO.Models.Users> GetAllTeachersInfo();
        List<CustomCourseDetails> GetCourseDetailsForTeacher(int id);
        bool DeAssignCourse(int courseId, int sectionId, int userId);
        List<Section> GetAllSections(int id);
        List<Course> GetAllCourses(int userId, int sectionid);
        List<FeedbackFormResults> LoadPerformance(int sectionId, int courseId);
    }
}
