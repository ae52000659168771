/*
 * Declares an empty public class, AssemblyRef, in this namespace.
 */
namespace NormeLin.HttpServices;

public class AssemblyRef;
