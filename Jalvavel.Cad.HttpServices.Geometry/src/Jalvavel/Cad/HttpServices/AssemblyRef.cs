/*
 * Declares an empty public class with no members or state.
 */
namespace Jalvavel.Cad.HttpServices
{
    public class AssemblyRef
    {
    }
}
