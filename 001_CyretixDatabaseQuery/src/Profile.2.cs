using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Kind of identifier a profile ID holds.
    /// </summary>
    enum ProfileIDTypes
    {
        DiscID,
        Manual,
        UPC
    }

    [ComVisible(false)]
    public enum PersonType
    {
        Cast,
        Crew,
        CastandCrew
    }
}
