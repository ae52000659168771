/*
 * Declares an empty public class with no members in this namespace.
 */
namespace Jalvavel.Authorization.Application;

public class AssemblyRef
{
}
