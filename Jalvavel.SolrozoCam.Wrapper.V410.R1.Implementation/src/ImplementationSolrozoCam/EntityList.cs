/*
 * Wraps a manager entity list behind the wrapper's IEntityList and returns it as an untyped object
 * that callers cast back before use.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using Wpm.Implement.Manager;

  internal class EntityList : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList
  {
    #region Properties

    private Wpm.Implement.Manager.IEntityList innerEntityList;

    public object InternalEntityList => innerEntityList;

    #endregion
    #region Constructors

    public EntityList(Wpm.Implement.Manager.IEntityList entityList)
    {
      innerEntityList = entityList;
    }

    #endregion
  }
}
