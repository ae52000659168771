/*
 * Empty marker type, apparently for referring to this assembly.
 */
namespace Jalvavel.Stock.Application;

public class AssemblyRef
{
}
