/*
 * Declares an empty public class with no members in this namespace.
 */
namespace ZalneBex.Default;

public class AssemblyRef
{
}
