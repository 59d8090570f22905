/*
 * Calls AccountController.SendPassword and checks both its reply and the .eml files in the mail
 * folder. Each test snapshots the folder before the call, so mail already there from earlier runs
 * is ignored.
 */
using System;
using System.IO;
using System.Linq;
using JALNORIO.Controllers;
using JALNORIO.Models;
using Xunit;

namespace JALNORIO.Tests
{
    /// <summary>
    /// The password mail goes to the stand-in SMTP server, which stores it in .run/mail.
    /// </summary>
    public class MailTests : TestBase
    {
        /// <summary>
        /// The folder path is relative to the test binaries, two directory levels up.
        /// </summary>
        private static readonly string MailFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.run/mail");

        private static string[] Mails()
        {
            // A folder that does not exist yet counts as no mail.
            return Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder, "*.eml") : new string[0];
        }

        [Fact]
        public void ForgottenPasswordIsMailedToTheEmailAddressSetting()
        {
            var before = Mails();

            var message = Message(Controller(new AccountController()).SendPassword(new LoginModel { EmailAddress = "student@jalnorio.example" }));

            // The password of the requested account, student123, goes to the configured admin
            // address, not to the student's own address.
            Assert.Contains("Password successfully sent on admin@jalnorio.example", message);
            // Except(before) leaves only files created by this call, and Assert.Single requires
            // exactly one.
            var mail = File.ReadAllText(Assert.Single(Mails().Except(before)));
            Assert.Contains("To: admin@jalnorio.example", mail);
            Assert.Contains("Your Password is student123", mail);
        }

        [Fact]
        public void UnknownEmailIsRefusedAndNothingIsMailed()
        {
            var before = Mails();

            var message = Message(Controller(new AccountController()).SendPassword(new LoginModel { EmailAddress = "nobody@jalnorio.example" }));

            Assert.Contains("This Email doesn't Exists", message);
            // An unknown address must add no file at all.
            Assert.Equal(before, Mails());
        }
    }
}
