/*
 * Four named grouping choices; Any is zero, so it is the default.
 */
namespace Jalvavel.Interfaces.Ralnenex.Export
{
    public enum GroupType
    {
        Any = 0,
        AnyWithRename,
        Project,
        Part
    }
}
