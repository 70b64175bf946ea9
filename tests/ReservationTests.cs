/*
 * Reserves and cancels seats as a signed-in member, following seat counts in the schedule JSON and
 * reservation rows on the inquiry pages. Each test signs up its own NIC and bus id, since all
 * tests share one site and database.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class ReservationTests
    {
        readonly Site site;

        public ReservationTests(Site site)
        {
            this.site = site;
        }

        // A browser signed in as a new member of this NIC
        Browser SignedIn(string nic)
        {
            var browser = site.NewBrowser();
            // Sign-up uses the NIC-derived email and password from MemberTests.Member, so the
            // sign-in that follows matches it.
            browser.Post("/Home/Signup", MemberTests.Member(nic, "Kamal"));
            browser.Post("/Home/Sign", "email", nic + "@mail.lk", "pass", "secret1");
            return browser;
        }

        [Fact]
        public void SeatsAreReservedFoundAndCancelled()
        {
            var browser = SignedIn("2001");
            browser.Post("/Admin/AddBus", "source", "Kandy", "destination", "Badulla", "deptime", "13:00", "arrtime", "18:00", "seat", "40", "Fare", "250", "OriginalBusId", "RES1");
            // 3 seats at a fare of 250 give a total of 750, and the bus's 40 free seats drop to
            // 37.
            string reserved = browser.Post("/Home/Reservation1", "nic", "2001", "seat", "3", "source", "Kandy", "destination", "Badulla", "date", "2026-12-24", "deptime", "13:00");
            Assert.Contains("on bus RES1", reserved);
            Assert.Contains("Total fare: 750", reserved);
            Assert.Contains("\"seat\":37,\"Fare\":250,\"OriginalBusId\":\"RES1\"", browser.Post("/Home/getSchedule"));
            // Columns are bus id, date, seats, source, destination, departure time and total fare.
            string row = "<td>RES1</td><td>2026-12-24</td><td>3</td><td>Kandy</td><td>Badulla</td><td>13:00</td><td>750</td>";
            Assert.Contains(row, browser.Post("/Home/SeatInquired", "nic", "2001"));
            // The Inq page puts the serial number in the cell before this row; the regex captures
            // it for the cancellations.
            string serial = Regex.Match(browser.Post("/Home/Inq", "nic", "2001"), "<td>(\\d+)</td>" + row).Groups[1].Value;

            // Cancelling 1 of the 3 seats leaves 2 seats and a total of 2 × 250 = 500.
            Assert.Contains("successfully cancelled", browser.Post("/Home/Cancellation1", "serial", serial, "seat", "1"));
            Assert.Contains("<td>" + serial + "</td><td>RES1</td><td>2026-12-24</td><td>2</td><td>Kandy</td><td>Badulla</td><td>13:00</td><td>500</td>", browser.Post("/Home/Inq", "nic", "2001"));
            // Cancelling the last 2 seats removes the reservation and returns the bus to its full
            // 40 seats.
            Assert.Contains("successfully cancelled", browser.Post("/Home/Cancellation1", "serial", serial, "seat", "2"));
            Assert.DoesNotContain("<td>RES1</td>", browser.Post("/Home/Inq", "nic", "2001"));
            Assert.Contains("\"seat\":40,\"Fare\":250,\"OriginalBusId\":\"RES1\"", browser.Post("/Home/getSchedule"));
        }

        [Fact]
        public void ReservationAndCancellationRefuseWhatTheyCannotDo()
        {
            var browser = SignedIn("2002");
            browser.Post("/Admin/AddBus", "source", "Galle", "destination", "Ella", "deptime", "05:30", "arrtime", "12:00", "seat", "20", "Fare", "500", "OriginalBusId", "RES2");
            string[] trip = { "nic", "2002", "seat", "21", "source", "Galle", "destination", "Ella", "date", "2026-12-25", "deptime", "05:30" };
            // The bus has only 20 seats, so 21 cannot be reserved.
            Assert.Contains("No bus from Galle to Ella departing at 05:30 has 21 seats free", browser.Post("/Home/Reservation1", trip));
            trip[3] = "2";
            // Index 7 is the destination; no bus runs from Galle to Jaffna.
            trip[7] = "Jaffna";
            Assert.Contains("No bus from Galle to Jaffna", browser.Post("/Home/Reservation1", trip));
            trip[7] = "Ella";
            // A valid booking of 2 seats leaves 18 of 20.
            browser.Post("/Home/Reservation1", trip);
            Assert.Contains("\"seat\":18,\"Fare\":500,\"OriginalBusId\":\"RES2\"", browser.Post("/Home/getSchedule"));
            string serial = Regex.Match(browser.Post("/Home/Inq", "nic", "2002"), "<td>(\\d+)</td><td>RES2</td>").Groups[1].Value;
            // A fresh browser has no session and is sent the sign-in page.
            Assert.Contains("<h2>Sign in</h2>", site.NewBrowser().Post("/Home/Cancellation1", "serial", serial, "seat", "1"));
            // Another member cannot cancel with this serial, which belongs to NIC 2002.
            Assert.Contains("Your Serial # is incorrect", SignedIn("2003").Post("/Home/Cancellation1", "serial", serial, "seat", "1"));
            Assert.Contains("Your Serial # is incorrect", browser.Post("/Home/Cancellation1", "serial", "9999", "seat", "1"));
            // 3 is more than the 2 seats reserved under this serial.
            Assert.Contains("You are submitting seat count more than you have reserved", browser.Post("/Home/Cancellation1", "serial", serial, "seat", "3"));
        }
    }
}
