/*
 * Wraps a nesting from the nesting manager behind the wrapper's INesting and returns it untyped
 * through InternalNesting for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using Actcut.NestingManager;

  internal class Nesting : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting
  {
    #region Properties

    private Actcut.NestingManager.INesting innerNesting;
    public object InternalNesting => innerNesting;

    #endregion
    #region Constructors

    public Nesting(Actcut.NestingManager.INesting nesting)
    {
      innerNesting = nesting;
    }

    #endregion
  }
}
