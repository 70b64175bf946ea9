/*
 * Entity for one booking, found by Id in updation. busId joins to a bus's OriginalBusId and nic to
 * a member. totalFare is seat count times the bus fare at booking time. The virtual navigation
 * properties allow lazy loading of the linked bus and member.
 */
namespace Online_Ralrorio_Reservation_System.Models
{
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(MetadataSeatReservations))]
    public class seatReservation
    {
        public int Id { get; set; }
        public int nic { get; set; }
        public string busId { get; set; }
        public string date { get; set; }
        public int noOfSeats { get; set; }
        public int totalFare { get; set; }
    
        public virtual BusInfo BusInfo { get; set; }
        public virtual Member Member { get; set; }
    }
}
