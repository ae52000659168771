/*
 * Empty class with just a parameterless constructor and no state.
 */
namespace Jalvavel.Analysis.HttpServices;

public class AssemblyRef
{
  public AssemblyRef()
  {
  }
}
