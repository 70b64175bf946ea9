/*
 * A flat row of reservation details: id, bus id, date, nos, route, departure time and fare.
 * inquiry returns a list of these for views.
 */
using System.Web;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class AnonymousObject
    {
        public int id { get; set; }
        public string bus_id { get; set; }
        public string date { get; set; }
        public int nos { get; set; }
        public string source { get; set; }
        public string destination { get; set; }
        public string departTime { get; set; }
        public int fare { get; set; }
    }
}
