/*
 * Adds account operations to the generic repository: checking a user name against a named
 * database, retrieving a password by email, email-and-password login, and listing users.
 */
using JALNORIO.Data_Layer.GenericReposiotry;
using JALNORIO.Models;
using System.Collections.Generic;

namespace JALNORIO.Data_Layer.Users
{
    public interface IUsersRepository : IGenericRepository
    {
        bool UserExists(string userName, string dbName);
        string RetrievePassword(string email);
        JALNORIO.Models.Users LoginAuthentication(string email, string password);
        List<UsersInfo> GetAllUsersInfo();
    }
}
