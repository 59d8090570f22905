using System;
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace JALNORIO.Data_Layer.Users
{
    using Users = JALNORIO.Models.Users;

    public class UsersRepository : GenericRepository<DefaultConnection>, IUsersRepository
    {
        private readonly DefaultConnection Db = new DefaultConnection();

        /// <summary>
        /// "Email" looks the value up among the email addresses, "DisplayName" among the user names.
        /// </summary>
        public bool UserExists(string userName, string dbName)
        {
            return dbName == "Email"
                ? Db.DbUserObject.Any(m => m.EmailAddress == userName)
                : Db.DbUserObject.Any(m => m.UserName == userName);
        }

        public string RetrievePassword(string email)
        {
            return Db.DbUserObject.Where(m => m.EmailAddress == email).Select(m => m.Password).FirstOrDefault();
        }

        /// <summary>
        /// Null when no user has that email address and password.
        /// </summary>
        public Users LoginAuthentication(string email, string password)
        {
            return Db.DbUserObject.AsNoTracking().FirstOrDefault(m => m.EmailAddress == email && m.Password == password);
        }

        public List<UsersInfo> GetAllUsersInfo()
        {
            try
            {
                return (from user in Db.DbUserObject
                    join role in Db.Set<RoleInfo>() on user.RoleId equals role.RoleId
                    select new UsersInfo
                    {
                        UserId = user.UserId,
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        EmailAddress = user.EmailAddress,
                        UserName = user.UserName,
                        RoleName = role.RoleName,
                        PhoneNumber = user.PhoneNumber,
                        CreationDate = user.CreationDate,
                        LastUpdated = user.LastUpdated
                    }).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
