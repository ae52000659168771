/*
 * Declares a public class with no members, state or behavior.
 */
namespace Jalvavel.Authentication.Application;

public class AssemblyRef
{
}
