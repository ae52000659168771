/*
 * Wraps one manager entity and exposes it only as an object, keeping the interface free of manager
 * types.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    class Entity : InterfaceSolrozoCam.IEntity
    {
        Wpm.Implement.Manager.IEntity _entity;

        public object InternalEntity => this._entity;

        public Entity(Wpm.Implement.Manager.IEntity entity)
        {
            this._entity = entity;
        }
    }
}
