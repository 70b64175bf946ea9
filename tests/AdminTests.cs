/*
 * Drives the admin bus pages through the running site and checks their effect in the JSON returned
 * by /Home/getSchedule. Every test shares one site and database through the "site" collection, so
 * each uses its own browser and bus ids not used elsewhere.
 */
using System.IO;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class AdminTests
    {
        readonly Site site;

        public AdminTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void AddedBusIsInTheScheduleAndItsIdIsNotTakenTwice()
        {
            var browser = site.NewBrowser();
            string[] bus = { "source", "Colombo", "destination", "Jaffna", "deptime", "06:00", "arrtime", "14:00", "seat", "45", "Fare", "900", "OriginalBusId", "ADD1" };
            browser.Post("/Admin/AddBus", bus);
            // The substring expects seat, Fare and OriginalBusId serialised next to each other,
            // with numbers unquoted.
            Assert.Contains("\"seat\":45,\"Fare\":900,\"OriginalBusId\":\"ADD1\"", browser.Post("/Home/getSchedule"));
            // The same form posted again reuses ADD1, so the duplicate-id error must come back.
            Assert.Contains("This bus id is already taken", browser.Post("/Admin/AddBus", bus));
            // Index 13 holds the OriginalBusId value. "AD2" has only three characters, so it fails
            // the length validation and must never reach the schedule.
            bus[13] = "AD2";
            Assert.Contains("minimum length of 4", browser.Post("/Admin/AddBus", bus));
            Assert.DoesNotContain("\"AD2\"", browser.Post("/Home/getSchedule"));
        }

        [Fact]
        public void UpdateChangesTheFare()
        {
            var browser = site.NewBrowser();
            string[] bus = { "source", "Colombo", "destination", "Kandy", "deptime", "07:00", "arrtime", "10:00", "seat", "40", "Fare", "300", "OriginalBusId", "UPD1" };
            browser.Post("/Admin/AddBus", bus);
            // The update page shows the stored fare in the reused AddBus form.
            Assert.Contains("value=\"300\"", browser.Get("/Admin/Update/UPD1"));
            // Index 11 is the Fare value.
            bus[11] = "350";
            browser.Post("/Admin/Update/UPD1", bus);
            Assert.Contains("\"Fare\":350,\"OriginalBusId\":\"UPD1\"", browser.Post("/Home/getSchedule"));
        }

        [Fact]
        public void UploadStoresTheLinesWhoseBusIdIsFree()
        {
            var browser = site.NewBrowser();
            // FIL2 is stored first, so its line in the uploaded file is the one skipped.
            browser.Post("/Admin/AddBus", "source", "Galle", "destination", "Matara", "deptime", "08:00", "arrtime", "09:00", "seat", "30", "Fare", "100", "OriginalBusId", "FIL2");
            string file = "Galle;Colombo;05:00;08:00;50;400;FIL1\nGalle;Matara;09:00;10:00;30;100;FIL2\nMatara;Galle;11:00;12:00;30;110;FIL3\n";
            var form = new MultipartFormDataContent();
            // The part is named "file" to bind to the Upload action's parameter. Post only sends
            // URL-encoded forms, so the multipart body is posted directly and checked with
            // Browser.Read.
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(file)), "file", "buses.txt");
            Assert.Contains("2 lines stored, 1 skipped", Browser.Read(browser.PostAsync("/Admin/Upload", form).Result));
            string schedule = browser.Post("/Home/getSchedule");
            Assert.Contains("\"Fare\":400,\"OriginalBusId\":\"FIL1\"", schedule);
            Assert.Contains("\"Fare\":110,\"OriginalBusId\":\"FIL3\"", schedule);
        }
    }
}
