/*
 * Loads every page and checks a marker of its own content plus the SigninOption link, showing that
 * each one renders through the shared layout.
 */
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class PageTests
    {
        readonly Site site;

        public PageTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void EachPageRendersThroughTheLayout()
        {
            var browser = site.NewBrowser();
            // Each row holds a path and a substring expected in that page.
            string[,] pages =
            {
                { "/", "<h2>Online bus reservation</h2>" },
                { "/Home/Agenda", "<h2>Agenda</h2>" },
                { "/Home/Contact", "<h2>Contact</h2>" },
                { "/Home/About", "<h2>About</h2>" },
                { "/Home/SigninOption", "<a href=\"/Home/Signup\">Sign up</a>" },
                { "/Home/Signup", "/Home/checkName?nic=" },
                { "/Home/Reservation", "action=\"/Home/Reservation1\"" },
                { "/Home/Cancellation", "action=\"/Home/Cancellation1\"" },
                { "/Home/BusSchedule", "/Home/getSchedule" },
                { "/Home/SeatInq", "action=\"/Home/Inq\"" },
                { "/Home/SeatInquiryByNIC", "action=\"/Home/SeatInquired\"" },
                { "/Admin/AddBus", "id=\"OriginalBusId\"" },
                { "/Admin/Upload", "enctype=\"multipart/form-data\"" }
            };
            // GetLength(0) is the row count, 13 pages. Get also fails the test on any status but
            // 200.
            for (int i = 0; i < pages.GetLength(0); i++)
            {
                string html = browser.Get(pages[i, 0]);
                Assert.Contains(pages[i, 1], html);
                Assert.Contains("<a href=\"/Home/SigninOption\">SigninOption</a>", html);
            }
        }
    }
}
