/*
 * Declares an empty public class in the application namespace, with no members.
 */
namespace Jalvavel.Process.Application;

public class AssemblyRef
{

}
