using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using JALNORIO.Business_Layer;
using JALNORIO.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALNORIO.Tests
{
    /// <summary>
    /// Each test runs on the seeded database inside a transaction that is rolled back at its end,
    /// with a request and session of its own, as the web application gives them.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected const string Green = "color:green";
        protected const string Red = "color:red";

        private readonly TransactionScope _scope;
        protected readonly DefaultConnection Db;

        static TestBase()
        {
            // Under Mono the first HttpContext turns the configuration over to the web's, which reads
            // no .config of the tests; the tests' own is put back.
            new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            var clientConfiguration = Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { clientConfiguration });
        }

        protected TestBase()
        {
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("id",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            _scope = new TransactionScope();
            Db = new DefaultConnection();
        }

        public void Dispose()
        {
            Db.Dispose();
            _scope.Dispose();
            HttpContext.Current = null;
        }

        protected static UserSession Login(string name)
        {
            return new UsersBusinessLayer().LoginAuthentication(name + "@jalnorio.example", name + "123");
        }

        /// <summary>
        /// The student's answers to the seeded questions 1, 2, 3..., one option each.
        /// </summary>
        protected static List<FeedbackFormResults> Answers(int courseId, params int[] options)
        {
            return options.Select((option, i) => new FeedbackFormResults { CourseId = courseId, QuestionId = i + 1, OptionId = option }).ToList();
        }

        protected static T Controller<T>(T controller) where T : Controller
        {
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            return controller;
        }

        protected static string Message(ActionResult result)
        {
            var data = ((JsonResult)result).Data;
            return (string)data.GetType().GetProperty("ValidationMessage").GetValue(data);
        }
    }
}
