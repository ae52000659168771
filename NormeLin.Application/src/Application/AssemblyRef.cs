/*
 * An empty class whose type, through typeof, can reference this assembly.
 */
namespace NormeLin.Application;
public class AssemblyRef;
