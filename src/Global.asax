<%@ Application Codebehind="Global.asax.cs" Inherits="Online_Ralrorio_Reservation_System.MvcApplication" Language="C#" %>
