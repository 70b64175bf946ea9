/*
 * Checks member sign-up, sign-in and log-out through the running site, along with the checkName
 * lookup that answers whether a NIC is still free.
 */
using System.IO;
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class MemberTests
    {
        readonly Site site;

        public MemberTests(Site site)
        {
            this.site = site;
        }

        /// <summary>
        /// Builds the sign-up form as name, value pairs. The email is derived from the NIC and the
        /// password is fixed, so ReservationTests can sign in knowing only the NIC.
        /// </summary>
        internal static string[] Member(string nic, string fname)
        {
            return new[] { "nic", nic, "fname", fname, "lname", "Perera", "email", nic + "@mail.lk", "pass", "secret1", "pcode", "10100", "tphone", "0771234567" };
        }

        [Fact]
        public void MemberSignsUpSignsInAndLogsOut()
        {
            var browser = site.NewBrowser();
            browser.Post("/Home/Signup", Member("1001", "Nimal"));
            // The typed password must not appear as plain text anywhere in the database file.
            Assert.DoesNotContain("secret1", File.ReadAllText(site.Database));
            // checkName answers "false" for the NIC just registered and "true" for one never used.
            Assert.Equal("false", browser.Get("/Home/checkName?nic=1001"));
            Assert.Equal("true", browser.Get("/Home/checkName?nic=1002"));
            // A wrong password returns the sign-in page without the member's name.
            string wrong = browser.Post("/Home/Sign", "email", "1001@mail.lk", "pass", "wrong11");
            Assert.Contains("<h2>Sign in</h2>", wrong);
            Assert.DoesNotContain("<b>Nimal</b>", wrong);
            Assert.Contains("<b>Nimal</b>", browser.Post("/Home/Sign", "email", "1001@mail.lk", "pass", "secret1"));
            Assert.DoesNotContain("<b>Nimal</b>", browser.Get("/Home/logout"));
        }

        [Fact]
        public void SignUpWithAnEmptyFieldIsRefusedAndStoresNothing()
        {
            var browser = site.NewBrowser();
            // An empty first name is refused with the required-field message.
            Assert.Contains("Field must contain a value", browser.Post("/Home/Signup", Member("1003", "")));
            // checkName still reports 1003 as free, showing the refused sign-up stored nothing.
            Assert.Equal("true", browser.Get("/Home/checkName?nic=1003"));
        }
    }
}
