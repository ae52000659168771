/*
 * Declares an empty public class with no members or state.
 */
namespace Jalvavel.Analysis.Lib
{
    public class AssemblyRef
    {
    }
}
