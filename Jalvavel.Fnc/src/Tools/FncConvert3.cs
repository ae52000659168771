/*
 * Gives fixed integer values to two sets of tool names: file header kinds, and states Equal to
 * Dummy.
 */
namespace Jalvavel.Fnc.Tools
{
    public enum FncToolFileHeader
    {
        Cutting = 0,
        Plasma = 1,
        Drilling = 2,
        Punching = 3,
        Unknown = 4,
        Undefined = 5
    }

    public enum FncToolState
    {
        Equal = 0,
        Delete = 1,
        Insert = 2,
        Update = 3,
        Dummy = 4
    }
}
