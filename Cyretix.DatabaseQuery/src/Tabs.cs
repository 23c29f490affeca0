/*
 * Thirteen tab identifiers with implicit values 0 to 12, from Summary to Other; their declared
 * order fixes those numbers, so inserting a member renumbers every later one. ComVisible(false)
 * hides the enum from COM.
 */
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public enum Tabs
    {
        Summary,
        GeneralInformation,
        Features,
        AudioAndSubtitles,
        Cast,
        Crew,
        Overview,
        EasterEggs,
        Discs,
        BoxSetContents,
        CoverScans,
        PersonalInformation,
        Other
    }
}
