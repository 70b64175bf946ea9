/*
 * Entity Framework context over the BusInfoes, Members and seatReservations tables, using the
 * connection string named OnlineReservationEntities. OnModelCreating throws
 * UnintentionalCodeFirstException, so the model must come from designer metadata rather than being
 * built from these classes.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class OnlineReservationEntities : DbContext
    {
        public OnlineReservationEntities()
            : base("name=OnlineReservationEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }    
    
        public DbSet<BusInfo> BusInfoes { get; set; }
        public DbSet<Member> Members { get; set; }
        public DbSet<seatReservation> seatReservations { get; set; }
    }
}
