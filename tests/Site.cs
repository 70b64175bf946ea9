/*
 * Runs the site as a separate process for the tests and gives each test its own cookie-keeping
 * HTTP client. Site is the collection fixture for "site", so xUnit builds it once before the first
 * test of that collection and disposes it after the last. The constructor returns only once "/"
 * answers with success, and throws if that never happens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    // The site as a user starts it (./start), on a free loopback port and from a fresh database; stopped at the end.
    public class Site : IDisposable
    {
        readonly Process start;
        readonly string url;
        public readonly string Database;

        public Site()
        {
            // Four directories above the test output directory is taken as the root holding
            // ./start and src.
            string here = AppDomain.CurrentDomain.BaseDirectory, root = Path.GetFullPath(Path.Combine(here, "../../../.."));
            // Deleting the database lets each run start from an empty one; a missing file is not
            // an error.
            File.Delete(Database = Path.Combine(root, "src/App_Data/OnlineReservation.db"));
            // Port 0 lets the system choose a free port, which is released again for the site to
            // bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            url = "http://127.0.0.1:" + port;
            // In the bash -c script, "$0" is the log path that follows it, and exec makes the
            // started process ./start itself, so its id is the one later killed.
            var info = new ProcessStartInfo("bash", "-c 'exec ./start > \"$0\" 2>&1' " + Path.Combine(here, "site.log")) { WorkingDirectory = root, UseShellExecute = false };
            info.EnvironmentVariables["PORT"] = port.ToString();
            start = Process.Start(info);
            // Up to 300 tries one second apart, about five minutes, stopping early if the process
            // has exited.
            for (int i = 0; i < 300 && !start.HasExited; i++)
            {
                try
                {
                    // .Result wraps a refused connection in an AggregateException, which is caught
                    // so the loop retries; a non-success status also retries.
                    if (NewBrowser().GetAsync("/").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(1000);
            }
            throw new Exception("the site did not start: see " + Path.Combine(here, "site.log"));
        }

        // A browser of its own, whose cookies keep its session.
        public Browser NewBrowser()
        {
            return new Browser(url);
        }

        public void Dispose()
        {
            // kill sends the default termination signal to the start process, then up to 30
            // seconds are allowed for it to exit.
            Process.Start("kill", start.Id.ToString()).WaitForExit();
            start.WaitForExit(30000);
        }
    }

    public class Browser : HttpClient
    {
        /// <summary>
        /// Each Browser has its own CookieContainer, so sessions of different browsers never mix.
        /// </summary>
        public Browser(string url) : base(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(url);
            // Three minutes allows for slow first responses from the site.
            Timeout = TimeSpan.FromMinutes(3);
        }

        public string Get(string path)
        {
            return Read(GetAsync(path).Result);
        }

        // Posts the form of name, value pairs.
        public string Post(string path, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            // fields must alternate name and value and hold an even count, since fields[i + 1] is
            // read for each name.
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Read(PostAsync(path, new FormUrlEncodedContent(form)).Result);
        }

        public static string Read(HttpResponseMessage response)
        {
            // Every Get and Post goes through this check, so any status but 200 fails the test.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }
    }

    /// <summary>
    /// Ties the collection name used by the test classes to the shared Site fixture.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
