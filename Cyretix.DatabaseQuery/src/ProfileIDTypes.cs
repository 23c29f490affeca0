/*
 * Three ways a profile ID can be kinded: DiscID, Manual or UPC, with implicit values 0 to 2.
 */
namespace Cyretix.DatabaseQuery
{
    enum ProfileIDTypes
    {
        DiscID,
        Manual,
        UPC
    }
}
