/*
 * Declares feedback-form lookups beyond the generic repository: courses for an id, a user's form
 * result for a course, and that user's section details.
 */
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;

namespace JALNORIO.Data_Layer.FeedbackFormReposiotry
{
    public interface IFeedbackFormRepository : IGenericRepository
    {
        List<Course> GetAllCourses(int id);

        FeedbackFormResults CheckFormSubmitted(int courseId, int userId);

        StudentCourseDetails GetSection(int courseId, int userId);
    }
}
