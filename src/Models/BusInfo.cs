/*
 * An entity for one bus route, with its endpoints, its times as strings, seat and Fare values,
 * OriginalBusId and its seat reservations.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Online_Ralrorio_Reservation_System.Models
{
    /// <summary>
    /// Validation attributes for these properties are read from MetadataBusInfo.
    /// </summary>
    [MetadataType(typeof(MetadataBusInfo))]
    public class BusInfo
    {
        /// <summary>
        /// Starting with an empty HashSet keeps seatReservations non-null on a new instance.
        /// </summary>
        public BusInfo()
        {
            this.seatReservations = new HashSet<seatReservation>();
        }
        public string source { get; set; }
        public string destination { get; set; }
        public string deptime { get; set; }
        public string arrtime { get; set; }
        public int seat { get; set; }
        public int Fare { get; set; }
        public string OriginalBusId { get; set; }
        public virtual ICollection<seatReservation> seatReservations { get; set; }
    }
}
