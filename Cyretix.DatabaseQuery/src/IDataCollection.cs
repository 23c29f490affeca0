/*
 * Contract for a list of string values read by index, with a per-index check for whether a value
 * is missing; hidden from COM.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    internal interface IDataCollection
    {
        List<string> Values { get; }
        int Count { get; }
        string GetValue(int index);
        bool ValueMissing(int index);
    }
}
