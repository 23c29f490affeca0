/*
 * The kinds of change reported for query history: an entry added, or a move back or forward;
 * hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{

    [ComVisible(false)]
    public enum QueryHistoryChangeTypes
    {
        Added,
        MovedBack,
        MovedForward
    }
}
