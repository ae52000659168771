/*
 * Default, which is zero, is kept apart from Unchanged, so an unset result reads as no comparison
 * made rather than no change.
 */
namespace Jalvavel.Graphics
{
    /// <summary>
    /// Compare result.
    /// </summary>
    public enum DifferentialType
    {
        Default = 0,
        Unchanged = 1,
        Added = 2,
        Removed = 3,
        Updated = 4,
    }
}
