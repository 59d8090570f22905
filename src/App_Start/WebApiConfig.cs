/*
 * Maps one Web API route, "api/{controller}/{id}". The controller is picked by name, and the
 * trailing id segment may be left out, as in api/students.
 */
using System.Web.Http;

namespace JALNORIO.App_Start
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
