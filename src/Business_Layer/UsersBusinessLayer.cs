/*
 * Implements the user-account rules behind the MVC controllers: login, password recovery by email,
 * profile and user administration, and department choices, all reading and writing through an
 * IUsersRepository. Most methods turn repository results into HTML snippets, either a coloured
 * paragraph or table rows, which the controllers pass back as JSON. The logged-in user is a
 * UserSession kept in Session["User"]. LoginAuthentication writes it, and each instance reads it
 * once when it is constructed, so the profile methods see whoever was in session at that moment.
 * Users with RoleId 2 also have a StudentAttributes row keyed by the same user id, which the read
 * and save paths handle as a second step.
 */
using JALNORIO.Data_Layer.Users;
using JALNORIO.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;

namespace JALNORIO.Business_Layer
{

    public class UsersBusinessLayer
    {
        private readonly IUsersRepository _usersRepository;

        /// <summary>
        /// Parameterless constructor used by the controllers; it chains to the repository
        /// constructor with a concrete UsersRepository. Field initializers, including _currentUser,
        /// still run before either constructor body.
        /// </summary>
        public UsersBusinessLayer()
            : this(new UsersRepository())
        {
        }

        /// <summary>
        /// Read from session once, when the instance is created, so it is null if nobody is logged
        /// in then, and a later LoginAuthentication call does not change it. Construction needs a
        /// live HTTP request because HttpContext.Current is read here. GetCurrentUserInfo and
        /// UpdateProfile dereference this value.
        /// </summary>
        private readonly UserSession _currentUser = (UserSession)HttpContext.Current.Session["User"];

        public UsersBusinessLayer(IUsersRepository userRepo)
        {
            _usersRepository = userRepo;
        }

        public UserSession LoginAuthentication(string userEmail, string userPassword)
        {
            // A null result means no matching account, and the session is then left unchanged.
            var objUser = _usersRepository.LoginAuthentication(userEmail, userPassword);
            if (objUser == null)
            {
                return null;
            }
            var objUserSession = ConvertUserObjectToUserSession(objUser);
            // Stores only the reduced UserSession, not the full Users row; later instances pick
            // this value up in _currentUser.
            HttpContext.Current.Session["User"] = objUserSession;
            return objUserSession;
        }

        public bool UserExists(string data, string callFrom)
        {
            // callFrom selects what data is compared against; the callers here pass "Email" or
            // "DisplayName".
            return _usersRepository.UserExists(data, callFrom);
        }

        public void SendEmail(string subject, string body, string fromAddress, string toAddress)
        {
            MailMessage mail = new MailMessage(fromAddress, toAddress, subject, body);
            // The host comes from the SmtpHost setting. Port 587 with EnableSsl set uses STARTTLS
            // submission, authenticated with the UserNameReg and UserP settings.
            var client = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"])
                {
                    Port = 587
                };
            var credentials = new NetworkCredential(ConfigurationManager.AppSettings["UserNameReg"], ConfigurationManager.AppSettings["UserP"]);
            client.Credentials = credentials;
            client.EnableSsl = true;
            mail.IsBodyHtml = true;
            // Both using blocks dispose the message and the client after Send, including when Send
            // throws; the exception still reaches the caller.
            using (mail)
            using (client)
            {
                client.Send(mail);
            }
        }

        public string RetrievePassword(string email)
        {
            // An unknown address returns a red message and sends nothing.
            if (!UserExists(email, "Email"))
            {
                return "<p style=\"color:red;font-weight:bold;\">Sorry, This Email doesn't Exists.</p>";
            }
            var getPassword = _usersRepository.RetrievePassword(email);
            var message = "Your Password is " + getPassword;
            // Sent from the UserNameReg address to the address in the EmailAddress setting rather
            // than to the email argument. The green reply names that configured address.
            SendEmail("Forgot Password", message, ConfigurationManager.AppSettings["UserNameReg"], ConfigurationManager.AppSettings["EmailAddress"]);
            return "<p style=\"color:green;font-weight:bold;\">Password successfully sent on "+ConfigurationManager.AppSettings["EmailAddress"]+"</p>";
        }

        public UserSession ConvertUserObjectToUserSession(Users objUser)
        {
            // Copies only the identity fields the session needs; names, phone and password stay
            // out of the session.
            var objUserSession = new UserSession
            {
                UserId = objUser.UserId,
                EmailAddress = objUser.EmailAddress,
                RoleId = objUser.RoleId,
                UserName = objUser.UserName
            };
            return objUserSession;
        }

        public UserDetails GetCurrentUserInfo()
        {
            // Looks up the row by the session user's id; if _currentUser is null, this throws
            // before any query runs.
            var objUser = _usersRepository.GetSingleRowById<Users>(_currentUser.UserId);
            // ConfirmPassword is filled from the same stored password, so both form fields start
            // out equal.
            var objRegisterModel = new RegisterModel
                {
                    FirstName = objUser.FirstName,
                    LastName = objUser.LastName,
                    EmailAddress = objUser.EmailAddress,
                    UserName = objUser.UserName,
                    Password = objUser.Password,
                    ConfirmPassword = objUser.Password,
                    PhoneNumber = objUser.PhoneNumber,
                    RoleId = objUser.RoleId
                };
            var objUserDetails = new UserDetails
                {
                    RegisterViewModel = objRegisterModel
                };
            // Only RoleId 2 gets student data; every other role returns with StudentViewModel left
            // unset.
            if (objUser.RoleId != 2)
            {
                return objUserDetails;
            }
            // The student row is fetched by the user id, so StudentAttributes shares its key with
            // Users.
            var objStudent = _usersRepository.GetSingleRowById<StudentAttributes>(_currentUser.UserId);
            objUserDetails.StudentViewModel = objStudent;
            return objUserDetails;
        }

        public string GetAllUsersInfo()
        {
            var objUsersList = _usersRepository.GetAllUsersInfo();
            // An empty list yields an empty string, giving the caller a table body with no rows.
            var tableRow = "";
            foreach (var objUser in objUsersList)
            {
                tableRow = tableRow + "<tr>";
                // The serial number is the 1-based list position, so the third user gets 3.
                // IndexOf scans the list from the start for every row.
                tableRow = tableRow + "<td style=\"text-align:center;\">" + (objUsersList.IndexOf(objUser) + 1) + "</td>";
                // Text fields are HTML-encoded. The dates and UserId are written as they are, and
                // the dates use the server's current culture format.
                tableRow = tableRow + "<td>" + HttpUtility.HtmlEncode(objUser.FirstName) + "</td>";
                tableRow = tableRow + "<td>" + HttpUtility.HtmlEncode(objUser.LastName) + "</td>";
                tableRow = tableRow + "<td>" + HttpUtility.HtmlEncode(objUser.EmailAddress) + "</td>";
                tableRow = tableRow + "<td>" + HttpUtility.HtmlEncode(objUser.UserName) + "</td>";
                tableRow = tableRow + "<td>" + HttpUtility.HtmlEncode(objUser.RoleName) + "</td>";
                tableRow = tableRow + "<td>" + HttpUtility.HtmlEncode(objUser.PhoneNumber) + "</td>";
                tableRow = tableRow + "<td>" + objUser.CreationDate + "</td>";
                tableRow = tableRow + "<td>" + objUser.LastUpdated + "</td>";
                // The edit and delete icons call the page's EditUser and DeleteUser scripts with
                // the user id; DeleteUser also receives the clicked image.
                tableRow = tableRow + "<td style=\"text-align:center;\"><img src='../Images/edit.png' style='cursor:pointer;' title=\"Edit User\" onclick='EditUser(\"" + objUser.UserId + "\");' /><img src='../Images/delete_icon.png' style='cursor:pointer;padding-left:2em' title=\"Delete User\" onclick='DeleteUser(\"" + objUser.UserId + "\",this);' /></td>";
                tableRow = tableRow + "</tr>";
            }
            return tableRow;
        }

        public string UpdateProfile(UserDetails user)
        {
            // Only first name, last name, password and phone come from the form. Id, email, role
            // and username come from the session, and CreationDate is re-read so that an edit
            // keeps the original value. For example, a form that changes the email still saves the
            // session's email.
            var objUserModel = new Users
            {
                FirstName = user.RegisterViewModel.FirstName,
                LastName = user.RegisterViewModel.LastName,
                CreationDate = _usersRepository.GetSingleRowById<Users>(_currentUser.UserId).CreationDate,
                EmailAddress = _currentUser.EmailAddress,
                Password = user.RegisterViewModel.Password,
                PhoneNumber = user.RegisterViewModel.PhoneNumber,
                RoleId = _currentUser.RoleId,
                UserName = _currentUser.UserName,
                UserId = _currentUser.UserId,
                LastUpdated = DateTime.Now
            };

            // A false result from Edit is reported as the failure message; nothing here catches
            // exceptions.
            var objUserStatus = _usersRepository.Edit(objUserModel);

            if (!objUserStatus)
            { return "<p style=\"color:red;font-weight:bold;\">Profile is not Updated successfully. Please try again later.</p>"; }

            return "<p style=\"color:green;font-weight:bold;\">Profile is Updated successfully.</p>";
        }

        public List<SelectListItem> GetAllDepartmentsForDropDownList()
        {
            var objDepartments = _usersRepository.GetAll<Departments>();
            var objDepartmentsModel = objDepartments.OrderBy(m => m.DepartmentName);

            return objDepartmentsModel.Select(t => new SelectListItem
                {
                    Text = t.DepartmentName, Value = t.DepartmentId.ToString(CultureInfo.InvariantCulture)
                }).ToList();
        }

        public string UpdateUsersInfo(UserDetails objUserModel)
        {
            // ModelId 0 means a new user. Email and username uniqueness are checked only in that
            // case, email first.
            if (objUserModel.RegisterViewModel.ModelId == 0)
            {
                var checkEmail = UserExists(objUserModel.RegisterViewModel.EmailAddress, "Email");
                if (checkEmail)
                {
                    return "<p style=\"color:red;font-weight:bold;\">Sorry, This Email already exists.</p>";
                }
                var checkUserName = UserExists(objUserModel.RegisterViewModel.UserName, "DisplayName");
                if (checkUserName)
                {
                    return "<p style=\"color:red;font-weight:bold;\">Sorry, This UserName already exists.</p>";
                }
            }

            var objUser = new Users
            {
                UserId = objUserModel.RegisterViewModel.ModelId,
                FirstName = objUserModel.RegisterViewModel.FirstName,
                LastName = objUserModel.RegisterViewModel.LastName,
                EmailAddress = objUserModel.RegisterViewModel.EmailAddress,
                Password = objUserModel.RegisterViewModel.Password,
                UserName = objUserModel.RegisterViewModel.UserName,
                RoleId = objUserModel.RegisterViewModel.RoleId,
                PhoneNumber = objUserModel.RegisterViewModel.PhoneNumber
            };

            // On an edit, the creation date, role, email and username come from the stored row and
            // override whatever the form sent; LastUpdated is stamped with the current time.
            if (objUserModel.RegisterViewModel.ModelId != 0)
            {
                var currentUsers = _usersRepository.GetSingleRowById<Users>(objUserModel.RegisterViewModel.ModelId);
                objUser.CreationDate = currentUsers.CreationDate;
                objUser.LastUpdated = DateTime.Now;
                objUser.RoleId = currentUsers.RoleId;
                objUser.EmailAddress = currentUsers.EmailAddress;
                objUser.UserName = currentUsers.UserName;

                var gotStatus = _usersRepository.Edit(objUser);

                // This branch tests the stored role set above, so a student stays on the student
                // path even if the form's RoleId differs.
                if (objUser.RoleId != 2)
                {
                    if (!gotStatus)
                    {
                        return "<p style=\"color:red;font-weight:bold;\">User is not Updated successfully. Please try again later.</p>";
                    }

                    return "<p style=\"color:green;font-weight:bold;\">User is Updated successfully.</p>";
                }

                var objStudent = new StudentAttributes
                {
                    UserId = objUserModel.RegisterViewModel.ModelId,
                    DepartmentId = objUserModel.StudentViewModel.DepartmentId,
                    RollNumber = objUserModel.StudentViewModel.RollNumber,
                    Semester = objUserModel.StudentViewModel.Semester
                };

                // The && short-circuits, so the student row is not attempted when the user row
                // failed. If the user row saved but the student row failed, the failure message is
                // returned with the user row already changed.
                gotStatus = gotStatus && _usersRepository.Edit(objStudent);

                if (!gotStatus)
                {
                    return "<p style=\"color:red;font-weight:bold;\">User is not Updated successfully. Please try again later.</p>";
                }

                return "<p style=\"color:green;font-weight:bold;\">User is Updated successfully.</p>";
            }
            // A new user gets CreationDate set to now; LastUpdated keeps its default.
            objUser.CreationDate = DateTime.Now;
            var status = _usersRepository.Add(objUser);

            // Unlike the edit path, this branch tests the RoleId sent in the form.
            if (objUserModel.RegisterViewModel.RoleId != 2)
            {
                if (!status)
                {
                    return "<p style=\"color:red;font-weight:bold;\">User is not Added successfully. Please try again later.</p>";
                }

                return "<p style=\"color:green;font-weight:bold;\">User is Added successfully.</p>";
            }

            // UserId is read from objUser after Add. It was set from ModelId, which is 0 here, so
            // it holds the new key only if Add writes that key back.
            var objStudentNew = new StudentAttributes
            {
                UserId = objUser.UserId,
                DepartmentId = objUserModel.StudentViewModel.DepartmentId,
                RollNumber = objUserModel.StudentViewModel.RollNumber,
                Semester = objUserModel.StudentViewModel.Semester
            };

            // As in the edit path, the student row is added only after the user row succeeded.
            status = status && _usersRepository.Add(objStudentNew);

            if (!status)
            {
                return "<p style=\"color:red;font-weight:bold;\">User is not Added successfully. Please try again later.</p>";
            }

            return "<p style=\"color:green;font-weight:bold;\">User is Added successfully.</p>";
        }

        public UserDetails GetRequestedOneUserInfo(string id)
        {
            // Convert.ToInt32 returns 0 for a null id and throws FormatException for non-numeric
            // text.
            var objUser = _usersRepository.GetSingleRowById<Users>(Convert.ToInt32(id));
            var objUserDetails = new UserDetails();
            // Unlike GetCurrentUserInfo, ConfirmPassword is not filled here.
            var objRegisterModal = new RegisterModel
            {
                FirstName = objUser.FirstName,
                LastName = objUser.LastName,
                EmailAddress = objUser.EmailAddress,
                UserName = objUser.UserName,
                PhoneNumber = objUser.PhoneNumber,
                Password = objUser.Password,
                RoleId = objUser.RoleId
            };
            objUserDetails.RegisterViewModel = objRegisterModal;
            if (objUser.RoleId != 2)
            {
                return objUserDetails;
            }
            var objStudent = _usersRepository.GetSingleRowById<StudentAttributes>(Convert.ToInt32(id));
            objUserDetails.StudentViewModel = objStudent;
            return objUserDetails;
        }

        public string DeleteUser(string id)
        {
            // Any false from Delete is reported as the courses-assigned message, whatever the
            // actual cause.
            var objStatus = _usersRepository.Delete<Users>(Convert.ToInt32(id));

            if (!objStatus)
            { return "<p style=\"color:red;font-weight:bold;\">User can't be deleted. Because Course/s are assigned to this User.</p>"; }

            return "<p style=\"color:green;font-weight:bold;\">User is Deleted successfully.</p>";
        }
    }
}
