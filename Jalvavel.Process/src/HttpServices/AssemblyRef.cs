/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace Jalvavel.Process.HttpServices
{
    public class AssemblyRef
    {
        public AssemblyRef() { }
    }
}
