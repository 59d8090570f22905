/*
 * Adds a HandleErrorAttribute to the global MVC filter collection, so unhandled action exceptions
 * go through MVC error handling.
 */
using System.Web;
using System.Web.Mvc;

namespace JALNORIO.App_Start
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
