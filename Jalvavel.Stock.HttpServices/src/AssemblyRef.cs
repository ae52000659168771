/*
 * Declares an empty class with no members, a type in this assembly.
 */
namespace Jalvavel.Stock.HttpServices;

public class AssemblyRef
{
}
