/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Jalvavel.Analysis.Services;

public class AssemblyRef
{
}
