/*
 * Chooses whether a person query covers cast, crew or both.
 */
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public enum PersonType
    {
        Cast,
        Crew,
        CastandCrew
    }
}
