/*
 * Validation rules applied to Member through its MetadataType attribute, so property names here
 * must match Member's. The 6 to 20 character pass limit fits a plain password but not the stored
 * salt:hash string. SignupConfirm therefore turns off validation on save. nic carries no rules.
 */
using System.ComponentModel.DataAnnotations;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class MemberMetaData
        //Meta , data annotation class for Member class
        //Contains the data validation rules for the Member class
    {
        public int nic
        {get; set;}
        
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(30)]
        public string fname
        {get; set;}
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(30)]
        public string lname
        {get; set;}
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(20)]
        public string email
        {get; set;}
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(20,MinimumLength=6)]
        public string pass
        {get; set;}
        [Required(ErrorMessage = "Field must contain a value")]
        public int pcode
        {get; set;}
        [Required(ErrorMessage = "Field must contain a value")]
        [StringLength(11)]
        public string tphone
        {get; set;}
	}
}
