/*
 * Declares an empty public class whose only member is a public parameterless constructor.
 */
namespace Jalvavel.Reporting
{
    public class AssemblyRef
    {
        public AssemblyRef() { }
    }
}
