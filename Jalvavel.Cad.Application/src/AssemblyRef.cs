/*
 * An empty public class in the application namespace, with no members.
 */
using System.Runtime.CompilerServices;

namespace Jalvavel.Cad.Application;

public class AssemblyRef
{
   
}
