/*
 * Wraps a manager entity behind the wrapper's IEntity and returns it untyped through
 * InternalEntity, so callers must cast it to use it.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using Wpm.Implement.Manager;

  internal class Entity : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity
  {
    #region Properties

    private Wpm.Implement.Manager.IEntity innerEntity;

    public object InternalEntity => innerEntity;

    #endregion
    #region Constructors

    public Entity(Wpm.Implement.Manager.IEntity entity)
    {
      innerEntity = entity;
    }

    #endregion
  }
}
