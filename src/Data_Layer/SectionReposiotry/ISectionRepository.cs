using JALNORIO.Data_Layer.GenericReposiotry;
using System.Collections.Generic;

namespace JALNORIO.Data_Layer.SectionReposiotry
{
    /// <summary>
    /// Section access, with teachers and students as Users rows.
    /// </summary>
    public interface ISectionRepository : IGenericRepository
    {
        List<JALNORIO.Models.Users> GetAllTeachersInfo();
        List<JALNORIO.Models.Users> GetAllStudentsInfo();
    }
}
