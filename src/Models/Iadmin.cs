/*
 * Declares admin operations on bus records: id check, adding, fetching for editing, saving edits
 * and importing a text record.
 */
using System;
using System.Web;

namespace Online_Ralrorio_Reservation_System.Models
{
    public interface Iadmin
    {
        bool validate(String busid);
        bool addBus(BusInfo bi);
        BusInfo update(String busid);
        bool updateConfirm(BusInfo b);
        bool fileToDatabaseRecord(String record);
    }
}
