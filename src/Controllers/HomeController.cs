/*
 * Serves the reservation site's pages and form posts. Most GET actions only render views, while
 * most POST actions read raw Request fields, pass them to the Ihome implementation held in ih, and
 * put the results into ViewBag or the view model. Sign stores the member's name and NIC in
 * Session, and Cancellation1 depends on that NIC, so a member must sign in before cancelling. The
 * schedule and sign-in lookups query cx directly; it lives as long as the controller and is
 * disposed with it.
 */
using Online_Ralrorio_Reservation_System.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Online_Ralrorio_Reservation_System.Controllers
{
    public class HomeController : Controller
    {
        private Ihome ih;
        OnlineReservationEntities cx = new OnlineReservationEntities();
        /// <summary>
        /// With no argument, ih is bound to a new Home; the overload below lets a caller supply any
        /// other Ihome implementation instead.
        /// </summary>
        public HomeController()
        {
            ih = new Home();
        }
        public HomeController(Ihome ihome)
        {
            ih = ihome;
        }
        public ActionResult Index(Member m)
        {
           
            return View() ;
        }
        public ActionResult Agenda()
        {
            return View();
        }
        public ActionResult Reservation()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Reservation1()
        {
            //String to be inserted
            string nic = Request["nic"];
            string seat = Request["seat"];
            string source = Request["source"];
            string destination = Request["destination"];
            string date = Request["date"];
            string deptime = Request["deptime"];

            // addition receives these fields by position, so reordering the entries changes which
            // value it reads as which field.
            String[] queryData = { nic, seat, source, destination, date, deptime };

            string[] result = ih.addition(queryData);            

            ViewBag.seat = seat;
            ViewBag.source = source;
            ViewBag.destination = destination;
            ViewBag.date = date;
            ViewBag.deptime = deptime;
            // result must hold at least three entries (reserved, bus id, total fare, in that order
            // here), or indexing throws IndexOutOfRangeException.
            ViewBag.reserved = result[0];
            ViewBag.busId = result[1];
            ViewBag.totalFare = result[2];

            return View();

        }
        public JsonResult checkName()
        {
            //obtained Nic for comparing with database records
            int nic;
            // The && short-circuits, so validate runs only for a NIC that parses as an int; a
            // missing, non-numeric or out-of-range value yields false.
            bool val = int.TryParse(Request["nic"], out nic) && ih.validate(nic); //for checking weter the nic is valid or not
            if (val)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }



        }
        public ActionResult Cancellation()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Cancellation1()
        {
            // Only Sign sets Session["nic"]; without it the user is sent to the sign-in page.
            if (Session["nic"] == null)
            {
                return RedirectToAction("Signin");
            }
            string serialNo = Request["serial"];
            string seatNo = Request["seat"];
            String[] givenVal = { serialNo,seatNo,Session["nic"].ToString() };
            int res = ih.updation(givenVal);
            // Codes from updation: 1 means a bad serial, 2 means more seats than reserved, and 3
            // means success. Any other value redisplays the form with no message.
            if (res == 1)
            {
                ViewBag.serialError = "Your Serial # is incorrect";
            }
            else if (res == 2)
            {
                ViewBag.seatError = "You are submitting seat count more than you have reserved";
            }
            else if (res == 3)
            {
                ViewBag.cancelled = "You have successfully cancelled your seats";
            }

            return View();
        }
        public ActionResult BusSchedule()
        {
            return View();
        }
        [HttpPost]
        public JsonResult getSchedule()
        {
            // Every BusInfo row is loaded into a list, so the whole table goes back as one JSON
            // array.
            var qry = from m in cx.BusInfoes
                      select m;
            List<BusInfo> bus = new List<BusInfo>();
            foreach (BusInfo k in qry)
            {
                bus.Add(k);
            }
            return Json(bus, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult Inq()
        {
            // int.Parse throws on a null, non-numeric or out-of-range nic, so only int NICs reach
            // inquiry; SeatInquired follows the same rule.
            int nic = int.Parse(Request["nic"]);
            //List<date, nos, source, dest, depTime , fare>
            List<AnonymousObject> obj = ih.inquiry(nic);
            return View(obj);
        }
        public ActionResult SeatInq()
        {
            return View();
        }
        public ActionResult Contact()
        {
            return View();
        }
        public ActionResult About()
        {
            return View();
        }
        public ActionResult Signin()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Sign()
        {
            int k = 0;
            string mail = Request["email"];
            string pass = Request["pass"];
            bool res=ih.SigninConfirm(mail,pass);
            if (res)
            {
                // AsEnumerable moves the rest of the filtering into memory after the email match,
                // because LINQ to Entities cannot translate the C# call Home.HashPass; the stored
                // m.pass is passed to it with the typed password.
                var qry = from m in cx.Members.Where(y => y.email.Equals(mail)).AsEnumerable()
                          where m.pass == Home.HashPass(pass, m.pass)
                          select m;
                // If several members match, each overwrites Session and the last one wins. When
                // none match, k stays 0 and the user goes back to Signin.
                foreach (var x in qry)
                {
                    Session["name"] = x.fname;
                    Session["nic"] = x.nic;
                    k = 1;
                }
                if (k == 1)
                {
                    return RedirectToAction("Index");
                }
                else
                    return RedirectToAction("Signin");
            }
            else
                return RedirectToAction("Signin");
        }
        public ActionResult SigninOption()
        {
            return View();
        }
        public ActionResult Signup()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Signup(Member m)
        {
            // Invalid input re-renders the form with the posted Member, so the typed values and
            // validation messages reappear.
            if (ModelState.IsValid)
            {
                bool result=ih.SignupConfirm(m);
                if (result)
                {
                    return RedirectToAction("Index");
                }
                else
                    return RedirectToAction("Signup");
            }
            else
                return View(m);
        }
        
        public ActionResult SeatInquiryByNIC()
        {
            return View();
        }
        [HttpPost]
        public ActionResult SeatInquired()
        {
            int nic=int.Parse(Request["nic"]);
            //List<date, nos, source, dest, depTime, fare>
            var obj = ih.inquiry(nic);
            
            return View(obj);
        }
        public ActionResult logout()
        {
            // Clearing removes nic as well as name, so Cancellation1 redirects to Signin until the
            // next sign-in.
            Session.Clear();
            return RedirectToAction("Index");
        }
        protected override void Dispose(bool disposing)
        {
            cx.Dispose();
            base.Dispose(disposing);
        }
    }
}
