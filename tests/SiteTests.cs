/*
 * Integration tests that start the web site with its start script on two free loopback ports and
 * check the rendered HTML of its pages. SiteFixture finds the script, launches it, waits until
 * Default.aspx answers and hands one HttpClient to SiteTests, so every test in the class talks to
 * the same running site. Tests read pages with regular expressions and mimic image-button clicks
 * by posting the page's hidden fields back to Lista.aspx. The process tree is killed when the
 * fixture is disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace EFDataPager.Tests
{
    // starts the site as README does, on free loopback ports, and stops it by its process id
    public class SiteFixture : IDisposable
    {
        private readonly Process site;

        public HttpClient Client { get; }

        public SiteFixture()
        {
            string root = AppContext.BaseDirectory;
            // Climbs parent directories from the test output folder until one holds start.sh,
            // which then serves as the script's working directory.
            while (!File.Exists(Path.Combine(root, "start.sh")))
            {
                root = Path.GetDirectoryName(root);
            }
            // Port 0 lets the OS pick free ports. The listeners are stopped before the script runs
            // so the site can bind those same ports.
            TcpListener port = new TcpListener(IPAddress.Loopback, 0), fastcgi = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            fastcgi.Start();
            int sitePort = ((IPEndPoint)port.LocalEndpoint).Port, fastcgiPort = ((IPEndPoint)fastcgi.LocalEndpoint).Port;
            port.Stop();
            fastcgi.Stop();
            site = Process.Start(new ProcessStartInfo("bash", $"start.sh {sitePort} {fastcgiPort}") { WorkingDirectory = root });
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{sitePort}/") };
            // Retries up to 240 times, 500 ms apart, about two minutes in all. On the 241st
            // failure the filter is false and the exception escapes, so the fixture fails to
            // build.
            for (int i = 0; ; i++)
            {
                try
                {
                    Client.GetStringAsync("Default.aspx").Wait();
                    break;
                }
                catch (AggregateException) when (i < 240)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public void Dispose()
        {
            // Kills the whole process tree, not just bash, so the servers started by the script
            // stop as well.
            site.Kill(true);
            site.WaitForExit();
        }
    }

    public class SiteTests : IClassFixture<SiteFixture>
    {
        private static readonly string[] AllButtons = { "FirstPage", "PreviousPage", "NextPage", "LastPage" };

        private readonly HttpClient client;

        public SiteTests(SiteFixture site)
        {
            client = site.Client;
        }

        [Fact]
        public async Task MenuOpensEveryPageInTheMasterPage()
        {
            string home = await client.GetStringAsync("Default.aspx");
            string[] links = Regex.Matches(home, "<a class=\"level1\" href=\"([^\"]+)\">").Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(new[] { "Default.aspx", "Lista.aspx", "About.aspx" }, links);
            foreach (var (link, title) in links.Zip(new[] { "Home", "Lista", "About" }))
            {
                string page = await client.GetStringAsync(link);
                Assert.Matches($"<title>\\s*{title}\\s*</title>", page);
                // The form action must equal the link, which shows the page's form posts back to
                // itself.
                Assert.Contains("<form method=\"post\" action=\"" + link + "\" id=\"ctl00_Form1\">", page);
                Assert.Contains("<div id=\"ctl00_NavigationMenu\">", page);
            }
        }

        [Fact]
        public async Task PagerPagesThroughTheNewsFiveAtATime()
        {
            string page = await client.GetStringAsync("Lista.aspx");
            // The list holds items 0 to 17. Pages of five give 0-4, 5-9, 10-14 and 15-17, and the
            // buttons pointing back or forward past an end are not rendered.
            AssertShows(page, 0, 4, "NextPage", "LastPage");
            page = await Click(page, "NextPage");
            AssertShows(page, 5, 9, AllButtons);
            // another visitor opening the list must not move this one's page
            await client.GetStringAsync("Lista.aspx");
            page = await Click(page, "NextPage");
            AssertShows(page, 10, 14, AllButtons);
            page = await Click(page, "LastPage");
            AssertShows(page, 15, 17, "FirstPage", "PreviousPage");
            page = await Click(page, "PreviousPage");
            AssertShows(page, 10, 14, AllButtons);
            page = await Click(page, "FirstPage");
            AssertShows(page, 0, 4, "NextPage", "LastPage");
        }

        [Fact]
        public async Task ReopeningTheListStartsThePagerAtTheFirstPage()
        {
            // Moves to the third page, then reopens the list. One Next click landing on 5-9 shows
            // the pager restarted at the first page.
            await Click(await Click(await client.GetStringAsync("Lista.aspx"), "NextPage"), "NextPage");
            string page = await Click(await client.GetStringAsync("Lista.aspx"), "NextPage");
            AssertShows(page, 5, 9, AllButtons);
        }

        private static void AssertShows(string page, int first, int last, params string[] buttons)
        {
            // Counts only items whose heading and description carry the same number. For example,
            // first 15 and last 17 expect Range(15, 3), which is 15, 16, 17.
            var ids = Regex.Matches(page, @"<h3>(\d+) - Titulo \1</h3>\s*<p>Descricao \1</p>").Select(m => int.Parse(m.Groups[1].Value));
            Assert.Equal(Enumerable.Range(first, last - first + 1), ids);
            // Button names end in "$" plus the button id. Order matters, so both the set and the
            // order of the rendered buttons are checked.
            Assert.Equal(buttons, Regex.Matches(page, "<input type=\"image\" name=\"[^\"]*\\$(\\w+)\"").Select(m => m.Groups[1].Value));
        }

        // posts the form back as a browser does when the ImageButton is clicked
        private async Task<string> Click(string page, string button)
        {
            // Hidden fields such as the view state are HTML-decoded before reposting. A duplicate
            // field name would make ToDictionary throw.
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            string name = Regex.Match(page, "name=\"([^\"]*\\$" + button + ")\"").Groups[1].Value;
            // An image click posts its full name with .x and .y coordinates, and the server raises
            // the click from these.
            form[name + ".x"] = "1";
            form[name + ".y"] = "1";
            HttpResponseMessage response = await client.PostAsync("Lista.aspx", new FormUrlEncodedContent(form));
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
    }
}
