/*
 * Manages bus records through its own context: it checks whether a bus id is free, adds buses one
 * at a time or from delimited text, and loads and saves edits to a single bus.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace Online_Ralrorio_Reservation_System.Models
{
    public class Admin:Iadmin
    {
        OnlineReservationEntities cx = new OnlineReservationEntities();
        public bool validate(string busid)
        {
            // Returns true only when no row has this OriginalBusId, so true means the id is free
            // to add.
            var qry = (from x in cx.BusInfoes
                       where x.OriginalBusId.Equals(busid)
                       select x.OriginalBusId).ToList();
            //if it exists then we will export data to database bcoz no duplication should be done...
            if (qry.Count > 0)
            {
                return false;
            }
            return true;
        }
        public bool addBus(BusInfo bi)
        {
            cx.BusInfoes.Add(bi);
            if (cx.SaveChanges() > 0)
            {
                return true;
            }
            else
                return false;
        }
        public BusInfo update(string busid)
        {
            return cx.BusInfoes.Find(busid);
        }
        public bool updateConfirm(BusInfo b)
        {
            // Marking the whole entity Modified makes SaveChanges write every property of b.
            cx.Entry(b).State = System.Data.Entity.EntityState.Modified;
            if (cx.SaveChanges() > 0)
            {
                return true;
            }
            else
                return false;
            
        }
        public bool fileToDatabaseRecord(string record)
        {
            // For example, "A;B;08:00;14:00;40;1500;B7" gives source A, destination B, seat 40,
            // Fare 1500 and OriginalBusId B7. Fewer than seven fields throws
            // IndexOutOfRangeException.
            string[] r = record.Split(';');
            BusInfo b = new BusInfo { source = r[0], destination = r[1], deptime = r[2], arrtime = r[3], seat = int.Parse(r[4]), Fare = int.Parse(r[5]), OriginalBusId = r[6] };
            cx.BusInfoes.Add(b);
            if(cx.SaveChanges()>0)
            {
                return true;
            }
            else
                return false;
            
        }
    }
}
