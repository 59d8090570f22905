using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;

namespace JALNORIO.Data_Layer.SectionReposiotry
{
    using Users = JALNORIO.Models.Users;

    /// <summary>
    /// Each repository holds a context of its own, so each request has its own instance and its
    /// own change tracking.
    /// </summary>
    public class SectionRepository : GenericRepository<DefaultConnection>, ISectionRepository
    {
        private readonly DefaultConnection Db = new DefaultConnection();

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
