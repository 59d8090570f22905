using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;

namespace JALNORIO.Data_Layer.SectionReposiotry
{
    using Users = JALNORIO.Models.Users;

    /// <summary>
    /// Each repository holds one static context, so every request in the process shares this
    /// instance and its change tracking.
    /// </summary>
    public class SectionRepository : GenericRepository<DefaultConnection>, ISectionRepository
    {
        private static readonly DefaultConnection Db = new DefaultConnection();

        public List<Users> GetAllTeachersInfo()
        {
            try
            {
                // Role id 3 selects teachers here; all query failures come back as null, not an
                // empty list.
                return Db.DbUserObject.Where(m => m.RoleId == 3).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<Users> GetAllStudentsInfo()
        {
            try
            {
                // Role id 2 selects students; callers must handle null, which means the query
                // threw.
                return Db.DbUserObject.Where(m => m.RoleId == 2).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
