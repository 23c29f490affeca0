/*
 * Filter choices with explicit values 0 to 6; ComVisible(false) keeps the enum out of COM type
 * exposure.
 */
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public enum FilterType
    {
        All = 0,
        Filtered = 1,
        Flagged = 2,
        Owned = 3,
        Ordered = 4,
        WishList = 5,
        Custom = 6
    }
}
