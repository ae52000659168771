/*
 * Declares an empty class with no members in the NormeLin.Lib namespace.
 */
namespace NormeLin.Lib;

public class AssemblyRef;
