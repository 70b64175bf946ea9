/*
 * Entity for a registered member, keyed by nic, as Home's Find calls show. Its validation rules
 * come from MemberMetaData through MetadataType. The constructor creates an empty reservations
 * set, so a new member's collection is never null.
 */
namespace Online_Ralrorio_Reservation_System.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    
    [MetadataType(typeof(MemberMetaData))]
    public class Member
    {
        public Member()
        {
            this.seatReservations = new HashSet<seatReservation>();
        }
    
        public int nic { get; set; }
        public string fname { get; set; }
        public string lname { get; set; }
        public string email { get; set; }
        public string pass { get; set; }
        public int pcode { get; set; }
        public string tphone { get; set; }
    
        public virtual ICollection<seatReservation> seatReservations { get; set; }
    }
}
