/*
 * Books, partly cancels and lists bus seat reservations, and registers and signs in members. Each
 * method opens its own OnlineReservationEntities context and disposes it on return. addition and
 * updation take string arrays in a fixed positional order and parse the numeric entries with
 * Int32.Parse. They move seats between a bus row's seat count and seatReservation rows, saving the
 * bus change before the reservation change. SignupConfirm and SigninConfirm share HashPass, which
 * stores the salt in front of the hash so that sign-in can rebuild the hash from the stored value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class Home:Ihome
    {
        /// <summary>
        /// Expects nic, seat count, source, destination, date and departure time in that order.
        /// Returns {"true" or "false", bus id, total fare}; for example, 3 seats at fare 250 gives
        /// {"true", id, "750"}.
        /// </summary>
        public string[] addition(string[] array)
        {
            int nic = Int32.Parse(array[0]);
            int noOfSeats = Int32.Parse(array[1]);
            String source = array[2];
            String destination = array[3];
            String date = array[4];
            String deptime = array[5];
            String busId1 = "";
            using OnlineReservationEntities myReservation = new OnlineReservationEntities();
            // Route and departure time must match exactly, and the last matching bus wins. If
            // nothing matches, busId1 stays empty and seats stays 0, so any positive seat request
            // fails the check below.
            var beforeQuery = from m in myReservation.BusInfoes where m.source.Equals(source) where m.destination.Equals(destination) where m.deptime.Equals(deptime) select m.OriginalBusId;
            foreach(var c in beforeQuery)
            {
                busId1 = c;
            }

            var q = from m in myReservation.BusInfoes where m.OriginalBusId.Equals(busId1) select new { Fare = m.Fare, seat = m.seat};
            int seats = 0;int fare=0;
            foreach (var c in q)
            {
                seats = c.seat;
                fare = c.Fare;
            }
            int totalFare = noOfSeats * fare;
            BusInfo bus = myReservation.BusInfoes.Find(busId1);
            if (bus == null || noOfSeats > seats)
            {
                return new String[] { "false", busId1, "0" };
            }
            // Seats are taken off the bus and saved before the reservation row is added, in two
            // separate SaveChanges calls.
            bus.seat = seats - noOfSeats;
            myReservation.SaveChanges();
            seatReservation sr = new seatReservation();
            sr.busId = busId1;
            sr.nic = nic;
            sr.date = date;
            sr.noOfSeats = noOfSeats;
            sr.totalFare = totalFare;
            myReservation.seatReservations.Add(sr);
            myReservation.SaveChanges();
            return new String[] { "true", busId1, totalFare.ToString() };
        }
        /// <summary>
        /// Releases seats from an existing reservation; the array holds serial number, seats to
        /// release and nic. Returns 1 when no reservation with that serial number belongs to the
        /// nic, 2 when more seats are asked for than were booked, and 3 once the seats are
        /// returned.
        /// </summary>
        public int updation(string [] array)
        {
            int serialNo = Int32.Parse(array[0]);
            int noOfSeats = Int32.Parse(array[1]);
            int nic = Int32.Parse(array[2]);
            int pastSeatsBooked = 0;
            int pastTotalFare = 0;
            int tFare = 0;
            String busid1 = "";
            using OnlineReservationEntities myReservation = new OnlineReservationEntities();
            var checking = from m in myReservation.seatReservations where m.Id == serialNo && m.nic == nic select new { busid = m.busId, tFare = m.totalFare, noOfSeats = m.noOfSeats };
            foreach (var c in checking)
            {
                busid1 = c.busid;
                pastSeatsBooked = c.noOfSeats;
                tFare = c.tFare;
            }
            if (pastSeatsBooked == 0 && tFare == 0)
            {
                return 1;
            }
            if (noOfSeats > pastSeatsBooked)
            {
                return 2;
            }
            
            var beforeQuery = from m in myReservation.BusInfoes where m.OriginalBusId.Equals(busid1) select new { currentSeats = m.seat, fare = m.Fare };
            int currentNoOfSeats = 0; int fare = 0;
            foreach(var c in beforeQuery)
            {
                currentNoOfSeats = c.currentSeats;
                fare = c.fare;
            }
            BusInfo b = myReservation.BusInfoes.Find(busid1);
            // The released seats go back onto the bus and are saved before the reservation row
            // changes.
            b.seat = currentNoOfSeats + noOfSeats;
            myReservation.SaveChanges();
            seatReservation sr = myReservation.seatReservations.Find(serialNo);
            // For example, 5 seats booked for 1000 at fare 200: releasing 2 leaves 3 seats and
            // 1000 - 400 = 600, while releasing all 5 deletes the row.
            if (noOfSeats < pastSeatsBooked)
            {
                sr.noOfSeats = pastSeatsBooked - noOfSeats;
                sr.totalFare = tFare - (fare * noOfSeats);
                myReservation.SaveChanges();
            }
            else if(noOfSeats == pastSeatsBooked)
            {
                myReservation.seatReservations.Remove(sr);
                myReservation.SaveChanges();
            }
            return 3;
            
        }
        /// <summary>
        /// An inner join on busId = OriginalBusId, so reservations whose bus row is missing are
        /// left out of the list.
        /// </summary>
        public List<AnonymousObject> inquiry(int receivedNic)
        {
            using OnlineReservationEntities myReservation = new OnlineReservationEntities();
            var query = myReservation.seatReservations.Join( myReservation.BusInfoes, x=>x.busId, y=>y.OriginalBusId, (x, y) => new {x, y} )
                .Where(h=>h.x.nic==receivedNic)
                .Select(z => new
                {
                    id=z.x.Id,
                    bid = z.x.busId,
                    d = z.x.date,
                    nos = z.x.noOfSeats,
                    sou= z.y.source,
                    des= z.y.destination,
                    dti= z.y.deptime,
                    tfare=z.x.totalFare

                });
            List<AnonymousObject> reservations = new List<AnonymousObject>();
            foreach(var a in query)
            {
                AnonymousObject item = new AnonymousObject();
                item.id = a.id;
                item.bus_id = a.bid;
                item.date = a.d;
                item.nos = a.nos;
                item.source = a.sou;
                item.destination = a.des;
                item.departTime = a.dti;
                item.fare = a.tfare;
                reservations.Add(item);
            }
            return reservations;
        }


        /// <summary>
        /// Returns true when the nic is free, that is, when no member has it as key.
        /// </summary>
        public bool validate(int nic)
        {
            using OnlineReservationEntities myReservation = new OnlineReservationEntities();
            Member member = myReservation.Members.Find(nic);
            if(member!= null)
            {
                return false;
            }
            return true;
        }
        public bool SignupConfirm(Member m)
        {
            using OnlineReservationEntities o = new OnlineReservationEntities();
            // 16 random bytes become the salt, and HashPass stores their Base64 form in front of
            // the hash in pass.
            byte[] salt = new byte[16];
            RandomNumberGenerator.Create().GetBytes(salt);
            m.pass = HashPass(m.pass, Convert.ToBase64String(salt));
            o.Configuration.ValidateOnSaveEnabled = false; // the hash is longer than the password's own limit
            o.Members.Add(m);
            if(o.SaveChanges()>0)
            {
                return true;

            }
            return false;
        }
        public bool SigninConfirm(String mail, String pass)
        {
            using OnlineReservationEntities o = new OnlineReservationEntities();
            bool flag = false;
            // AsEnumerable moves the password check into memory because the database query cannot
            // run HashPass. The stored pass is passed as the salt, so the salt from sign-up is
            // reused.
            var data = from a in o.Members.Where(x => x.email.Equals(mail)).AsEnumerable() where a.pass == HashPass(pass, a.pass) select a.fname;
            // The result is true only for a member with this email whose hash matches and whose
            // first name is non-empty; the last match decides.
            foreach (var b in data)
            {
                if (b.Length > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            if (flag)
            {
                return true;
            }
            return false;
        }
        // The salt, then the PBKDF2 hash of pass with that salt; salt may be a stored value of this form
        public static string HashPass(String pass, String salt)
        {
            // Base64 never contains ':', so the first part is the salt whether a bare salt or a
            // stored value is passed. A 16-byte salt is 24 Base64 characters and the 32-byte hash
            // is 44, so the result is 69 characters long.
            salt = salt.Split(':')[0];
            using (Rfc2898DeriveBytes hash = new Rfc2898DeriveBytes(pass, Convert.FromBase64String(salt), 10000))
            {
                return salt + ":" + Convert.ToBase64String(hash.GetBytes(32));
            }
        }
    }
}
