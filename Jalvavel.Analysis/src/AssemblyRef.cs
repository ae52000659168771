/*
 * Declares an empty public class with no members in this namespace.
 */
namespace Jalvavel.Analysis;
public class AssemblyRef;
