/*
 * Declares an empty public class with no members.
 */
namespace Jalvavel.Process.Services
{
    public class AssemblyRef
    {
    }
}
