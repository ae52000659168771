/*
 * Declares an empty public class with no members in this namespace.
 */
namespace Jalvavel.Reporting.HttpServices;
public class AssemblyRef
{

}
