/*
 * Tests the Options dialog's accepted-birth-year list against a small page served locally. The
 * AcceptedBirthyearsUrl setting is pointed at that page. The test then opens Options from the
 * session window and clicks reset, merge and reload in turn, counting the grid's rows after each
 * click. Serve answers every request with the same page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Cyretix.DatabaseQuery.Properties;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    public class BirthYearsTests
    {
        [Fact]
        public void OptionsOverwriteAndMergeAcceptedBirthYearsFromThePage()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            using (var page = new HttpListener())
            {
                // The listener prefix must name a concrete port, so a free one is found first.
                int port = FreePort();
                page.Prefixes.Add("http://127.0.0.1:" + port + "/");
                page.Start();
                // Only the first request is awaited here; Serve waits for each later one itself.
                page.BeginGetContext(Serve, page);
                Settings.Default["AcceptedBirthyearsUrl"] = "http://127.0.0.1:" + port + "/Forums.aspx?task=viewtopic";
                int defaults = AcceptedBirthYearsData.GetDefaultValues().Rows.Count;

                var rows = new List<int>();
                // Registered before the toolbar button is clicked below, because this handler
                // drives the dialog and presses OK to close it.
                PluginSession.WhenShown<Options>(options =>
                {
                    DataGridView grid = PluginSession.Field<DataGridView>(options, "dgAcceptedBirthyears");
                    foreach (string item in new[] { "resetToolStripMenuItem1", "mergeDataFromValsafenToolStripMenuItem", "reloadDataFromValsafenToolStripMenuItem" })
                    {
                        // Set up before each click, so that a message box the click opens is
                        // answered with OK.
                        PluginSession.AnswerMessageBox("OK");
                        PluginSession.Field<ToolStripMenuItem>(options, item).PerformClick();
                        // The grid's blank new row is left out of the count.
                        rows.Add(grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                    }
                    PluginSession.Field<Button>(options, "btnOK").PerformClick();
                });
                PluginSession.Field<ToolStripButton>(session.Window, "tsbOptions").PerformClick();

                // Merge adds the page's two readable entries to the defaults; reload keeps only
                // those two.
                Assert.Equal(new[] { defaults, defaults + 2, 2 }, rows);
                Assert.Equal(new[] { "Ann Lee~1950", "Bob Ray~1961" }, Settings.Default.AcceptedBirthyears.Cast<string>().OrderBy(s => s));
            }
        }

        private static void Serve(IAsyncResult request)
        {
            HttpListener page = (HttpListener)request.AsyncState;
            HttpListenerContext context;
            try
            {
                context = page.EndGetContext(request);
            }
            catch (Exception)
            {
                return; // stopped
            }
            // Re-armed before replying, so that the later fetches by merge and reload are also
            // served.
            page.BeginGetContext(Serve, page);
            // One entry the pattern skips: a name with a hyphen
            byte[] body = Encoding.UTF8.GetBytes("<p>Accepted:<br>Ann Lee (1950)<br>Bob Ray (1961 - 2001)<br>Jean-Luc Roy (1950)</p>");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is read and released for the
            // HttpListener.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
