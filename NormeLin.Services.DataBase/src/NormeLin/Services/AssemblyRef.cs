/*
 * Declares an empty public class with no members or behaviour.
 */
namespace NormeLin.Services;
public class AssemblyRef { }
