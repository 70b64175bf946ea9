/*
 * Web API registration adds no routes or settings, leaving the configuration unchanged.
 */
using System.Web.Http;

namespace Online_Ralrorio_Reservation_System
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
        }
    }
}
