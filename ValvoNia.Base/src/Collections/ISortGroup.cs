/*
 * Gives an object a settable integer SortGroup value.
 */
namespace ValvoNia.Base.Collections
{
    public interface ISortGroup
    {
        int SortGroup { get; set; }
    }
}
