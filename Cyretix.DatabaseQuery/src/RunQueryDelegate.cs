/*
 * Two signatures for running a PredefinedQuery over Profiles passed by ref; the second also
 * receives a BackgroundWorker and its DoWorkEventArgs so the query can run on that worker.
 */
using System.ComponentModel;

namespace Cyretix.DatabaseQuery
{
    internal delegate QueryResults RunQueryDelegate(ref Profiles profiles, PredefinedQuery query);
    internal delegate QueryResults RunQueryProgressDelegate(ref Profiles profiles, PredefinedQuery query, BackgroundWorker worker, DoWorkEventArgs e);
}
