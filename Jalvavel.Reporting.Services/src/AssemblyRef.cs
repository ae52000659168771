/*
 * Declares an empty public class in this namespace, with no members.
 */
namespace Jalvavel.Reporting.Services;

public class AssemblyRef
{
}
