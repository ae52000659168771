/*
 * Sort order for bundles by length, ascending or descending.
 */
namespace NormeLin.Plm.WSPARAM
{
    public enum BundleSort
    {
        LengthAsc,

        LengthDesc
    }

}
