using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class Home:Ihome
    {
        public string[] addition(string[] array)
        {
            int nic = Int32.Parse(array[0]);
            int noOfSeats = Int32.Parse(array[1]);
            String source = array[2];
            String destination = array[3];
            String date = array[4];
            String deptime = array[5];
            String busId1 = "";
            OnlineReservationEntities myReservation = new OnlineReservationEntities();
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
            bus.seat = seats - noOfSeats;
            myReservation.SaveChanges();
            seatReservation sr = new seatReservation();
            sr.busId = busId1;
            sr.nic = nic;
            sr.date = array[4];
            sr.noOfSeats = noOfSeats;
            sr.totalFare = totalFare;
            myReservation.seatReservations.Add(sr);
            myReservation.SaveChanges();
            String s=totalFare.ToString();
            String[] returndata = { "true", busId1,s};
            return returndata;
        }
        public int updation(string [] array)
        {
            int serialNo = Int32.Parse(array[0]);
            int noOfSeats = Int32.Parse(array[1]);
            int pastSeatsBooked = 0;
            int pastTotalFare = 0;
            int tFare = 0;
            String busid1 = "";
            OnlineReservationEntities myReservation=new OnlineReservationEntities();
            var checking = from m in myReservation.seatReservations where m.Id == serialNo select new { busid = m.busId, tFare = m.totalFare, noOfSeats = m.noOfSeats };
            foreach (var c in checking)
            {
                busid1 = c.busid;
                pastSeatsBooked = (int)c.noOfSeats;
                tFare = (int)c.tFare;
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
                currentNoOfSeats = (int)c.currentSeats;
                fare = (int)c.fare;
            }
            BusInfo b = myReservation.BusInfoes.Find(busid1);
            b.seat = currentNoOfSeats + noOfSeats;
            myReservation.SaveChanges();
            seatReservation sr = myReservation.seatReservations.Find(serialNo);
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
        public List<AnonymousObject> inquiry(int receivedNic)
        {
            int nicIn = receivedNic;
            OnlineReservationEntities myReservation = new OnlineReservationEntities();
            var testQuery = myReservation.seatReservations.Join( myReservation.BusInfoes, x=>x.busId, y=>y.OriginalBusId, (x, y) => new {x, y} )
                .Where(h=>h.x.nic==nicIn)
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
            List<AnonymousObject> dummyHolder = new List<AnonymousObject>();
            foreach(var a in testQuery)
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
                dummyHolder.Add(item);
            }
            return dummyHolder;
        }


        public bool validate(int val)
        {
            OnlineReservationEntities m = new OnlineReservationEntities();
            Member o = m.Members.Find(val);
            if(o!= null)
            {
                return false;
            }
            return true;
        }
        public bool SignupConfirm(Member m)
        {
            OnlineReservationEntities o = new OnlineReservationEntities();
            o.Members.Add(m);
            if(o.SaveChanges()>0)
            {
                return true;

            }
            return false;
        }
        public bool SigninConfirm(String mail, String pass)
        {
            OnlineReservationEntities o = new OnlineReservationEntities();
            bool flag = false;
            var data = from a in o.Members where a.email.Equals(mail) && a.pass.Equals(pass) select a.fname;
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
            if (flag == true)
            {
                return true;
            }
            return false;
        }
    }
}
