/*
 * Declares an empty public class with no members or behavior.
 */
namespace Jalvavel.Authorization.HttpServices;

public class AssemblyRef
{
}
