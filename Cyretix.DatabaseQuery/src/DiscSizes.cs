/*
 * Disc capacity categories for DVD, HD DVD and Blu-ray, with Unknown last; values run implicitly
 * from 0 to 9.
 */
namespace Cyretix.DatabaseQuery
{
    enum DiscSizes
    {
        DVD5,
        DVD9,
        DVD10,
        DVD14,
        DVD18,
        HDDVD15,
        HDDVD30,
        BluRay25,
        BluRay50,
        Unknown,
    }
}
