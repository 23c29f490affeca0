/*
 * Runs the Cover Scans custom query through RunQueryShowProgress, which shows the modal Progress
 * dialog while the query runs with a BackgroundWorker, and checks the results, cancellation and
 * matching by cover side and size. CoverQuery fills the parameters through FieldTests.Query.
 * RunShowingProgress installs a WindowsFormsSynchronizationContext for the length of the call, so
 * the worker's events come back to the test's thread, where the dialog's message loop runs. The
 * last test calls RunQueryProgress directly, with no dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HostStandIn;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>
    /// The long Cover Scans query, run behind the modal Progress dialog as the query window runs it.
    /// </summary>
    public class ProgressTests
    {
        /// <summary>
        /// The parameters are the side, Equals width, And, Equals height; for example, ("Front
        /// Cover", "100", "140") asks for front covers of 100 by 140.
        /// </summary>
        private static PredefinedQuery CoverQuery(string side, string width, string height)
        {
            return FieldTests.Query(Tabs.CoverScans, "Cover Scans", "<custom query>", side, "Equals", width, "And", "Equals", height);
        }

        /// <summary>Runs the query with the dialog on this thread, as on the host's UI thread.</summary>
        private static QueryResults RunShowingProgress(CollectionApi api, PredefinedQuery query)
        {
            Profiles profiles = TestCollection.Load(api);
            // The previous context is restored in finally, so later code on this thread does not
            // inherit the Windows Forms context.
            SynchronizationContext previous = SynchronizationContext.Current;
            // Without a context, BackgroundWorker raises its completion and progress events on a
            // pool thread instead of through the dialog's message loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                return query.RunQueryShowProgress(api, ref profiles, query, SystemFonts.DefaultFont);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void ProgressDialogReturnsTheQueryResults()
        {
            QueryResults results = RunShowingProgress(TestCollection.Sample(), CoverQuery("Front Cover", "100", "140"));

            // FieldTests.Ids gives the matching profile IDs separated by spaces: seven profiles
            // have a 100x140 front cover.
            Assert.Equal("012345678905 023456789016 056789012349 067890123450 078901234561 4012345678901.2 5012345678900.1", FieldTests.Ids(results));
            // The first cell of each row gives the side, the size and the file's length in bytes.
            Assert.Equal("Front Cover: 100x140 (219 bytes)", results.FieldValues[0][0]);
            // No Progress form is left open once the call returns.
            Assert.Empty(Application.OpenForms.OfType<Progress>());
        }

        [Fact]
        public void CancelInTheProgressDialogStopsTheQuery_AndReturnsNoResults()
        {
            CollectionApi api = TestCollection.Sample();
            // The field's own CustomImageQuery is kept so the wrapped query does the real work
            // after its wait.
            var field = (StringField_CoverScans)new Fields().FindFieldByName(Tabs.CoverScans, "Cover Scans");
            PredefinedQuery query = CoverQuery("Front Cover", "100", "140");
            // started is set from the worker's thread, so the timer on the UI thread presses
            // Cancel only once the query has begun.
            var started = new ManualResetEventSlim();
            bool cancelled = false;
            // The query waits, once started, until Cancel has been pressed, then runs as it is.
            query.RunQueryProgress = (ref Profiles profiles, PredefinedQuery q, BackgroundWorker worker, DoWorkEventArgs e) =>
            {
                started.Set();
                // SpinUntil gives false after 10000 ms if no cancel request arrives, so the test
                // then fails instead of hanging.
                cancelled = SpinWait.SpinUntil(() => worker.CancellationPending, 10000);
                return field.CustomImageQuery(ref profiles, q, worker, e);
            };
            // The timer ticks while the modal dialog's loop runs on this thread, which is how it
            // can reach the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += delegate
            {
                Progress progress = Application.OpenForms.OfType<Progress>().FirstOrDefault();
                if (progress != null && started.IsSet)
                {
                    // Stopping first keeps a later tick from pressing Cancel a second time.
                    timer.Stop();
                    var cancel = (Button)typeof(Progress).GetField("btnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(progress);
                    cancel.PerformClick();
                }
            };
            timer.Start();

            QueryResults results = RunShowingProgress(api, query);
            timer.Dispose();

            Assert.True(cancelled);
            // A cancelled run returns null, even though the query body itself ran to its end.
            Assert.Null(results);
        }

        [Fact]
        public void CoverQueryMatchesTheScannedSidesSize_LeavingOutProfilesWithoutThatSide()
        {
            CollectionApi api = TestCollection.Sample();
            Profiles profiles = TestCollection.Load(api);
            PredefinedQuery query = CoverQuery("Back Cover", "140", "100");
            // The worker reports progress and supports cancellation, as it does when the query
            // window runs the query.
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            QueryResults results = query.RunQueryProgress(ref profiles, query, worker, new DoWorkEventArgs(null));

            // A back cover of 140 by 100 matches five profiles; profiles without a back cover scan
            // are simply absent from the results.
            Assert.Equal("012345678905 023456789016 056789012349 4012345678901.2 5012345678900.1", FieldTests.Ids(results));
        }
    }
}
