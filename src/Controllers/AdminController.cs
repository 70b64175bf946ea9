/*
 * Admin pages add, edit and bulk-upload buses, storing each through the Iadmin held in ia. Each
 * form action re-shows the AddBus view with its input when it fails, and redirects to
 * Home/BusSchedule when it succeeds. Upload reads a text file line by line and counts which lines
 * are stored and which are skipped.
 */
using Online_Ralrorio_Reservation_System.Models;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace Online_Ralrorio_Reservation_System.Controllers
{
    public class AdminController : Controller
    {
        private Iadmin ia;
        public AdminController()
        {
            ia = new Admin();
        }
        public ActionResult AddBus()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddBus(BusInfo b)
        {
            if (ModelState.IsValid)
            {
                //a bus id that is stored already is refused
                if (ia.validate(b.OriginalBusId) && ia.addBus(b))
                {
                    return RedirectToAction("BusSchedule", "Home");
                }
                ModelState.AddModelError("OriginalBusId", "This bus id is already taken");
            }
            return View(b);
        }
        public ActionResult Update(string id)
        {
            // Editing reuses the AddBus view, filled with whatever ia.update returns for this id.
            return View("AddBus", ia.update(id));
        }
        [HttpPost]
        public ActionResult Update(BusInfo b)
        {
            // updateConfirm runs only when model validation passed; otherwise the form is shown
            // again with its input.
            if (ModelState.IsValid && ia.updateConfirm(b))
            {
                return RedirectToAction("BusSchedule", "Home");
            }
            return View("AddBus", b);
        }
        public ActionResult Upload()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Upload(HttpPostedFileBase file)
        {
            //each line: source;destination;deptime;arrtime;seat;Fare;OriginalBusId
            int stored = 0, skipped = 0;
            StreamReader reader = new StreamReader(file.InputStream);
            string record;
            while ((record = reader.ReadLine()) != null)
            {
                // Index 6 is the seventh field, the bus id in the layout above, so each line needs
                // at least seven ';'-separated fields. The record is stored only if validate
                // passes. For example, with FIL2 already stored, a file holding FIL1, FIL2 and
                // FIL3 gives stored 2 and skipped 1.
                if (ia.validate(record.Split(';')[6]) && ia.fileToDatabaseRecord(record))
                {
                    stored++;
                }
                else
                    skipped++;
            }
            // The view reads these two counts to report the result.
            ViewBag.stored = stored;
            ViewBag.skipped = skipped;
            return View();
        }
    }
}
