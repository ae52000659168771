/*
 * Adapts a manager context to the wrapper's IContext, handing the held object back only as an
 * untyped value that callers must cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Wpm.Implement.Manager;

  internal class Context : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext
  {
    #region Properties

    private Wpm.Implement.Manager.IContext innerContext;
    public object InternalContext => innerContext;

    #endregion
    #region Constructors

    public Context(Wpm.Implement.Manager.IContext context)
    {
      innerContext = context;
    }

    #endregion
  }
}
