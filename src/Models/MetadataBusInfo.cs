/*
 * Validation rules for bus records: route names up to 30 characters, departure and arrival times
 * up to 8, and OriginalBusId 4 to 8 characters. Home matches source, destination and deptime by
 * exact string equality, so values must be stored as searched.
 */
namespace Online_Ralrorio_Reservation_System.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MetadataBusInfo
        //Metadata class for BusInfo
    {

        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(30)]
        public string source { get; set; }
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(30)]
        public string destination { get; set; }
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(8)]
        public string deptime { get; set; }
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(8)]
        public string arrtime { get; set; }
        [Required(ErrorMessage = "Field must contain a value")]
        public int seat { get; set; }
        [Required(ErrorMessage = "Field must contain a value")]
        public int Fare { get; set; }
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(8,MinimumLength=4)]
        public string OriginalBusId { get; set; }
    }
}
