/*
 * Declares the member-side operations that Home implements: booking, releasing and listing
 * reservations, nic availability, sign-up and sign-in.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Online_Ralrorio_Reservation_System.Models
{
    public interface Ihome
    {
        string[] addition(string [] array);
        int updation(string[] array);
        List<AnonymousObject> inquiry(int receivedNic);
        bool validate(int nic);
        bool SignupConfirm(Member m);
        bool SigninConfirm(String mail,String pass);
    }
}
