/*
 * Validation rules applied to seatReservation through its MetadataType attribute, with every field
 * required. The date is kept as a string, just as addition stores it from the request array.
 */
using Online_Ralrorio_Reservation_System;
using System.ComponentModel.DataAnnotations;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class MetadataSeatReservations
    {
        [Required(ErrorMessage = "Feild must contain a value")]
        public int Id { get; set; }
        [Required(ErrorMessage = "Feild must contain a value")]
        public int nic { get; set; }
        [Required(ErrorMessage = "Feild must contain a value")]
        public string busId { get; set; }
        [Required(ErrorMessage = "Feild must contain a value")]
        public string date { get; set; }
        [Required(ErrorMessage = "Feild must contain a value")]
        public int noOfSeats { get; set; }
        [Required(ErrorMessage = "Feild must contain a value")]
        public int totalFare { get; set; }
    }
}
