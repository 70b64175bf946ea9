/*
 * Registers HandleErrorAttribute for every MVC action, so unhandled exceptions go through MVC's
 * error-view handling.
 */
using System.Web.Mvc;

namespace Online_Ralrorio_Reservation_System
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
