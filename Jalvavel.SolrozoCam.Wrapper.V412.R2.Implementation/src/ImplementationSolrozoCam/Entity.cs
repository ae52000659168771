/*
 * Wraps a manager-library entity behind the wrapper interface and returns the stored object
 * untyped through InternalEntity for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using Wpm.Implement.Manager;

    internal class Entity : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity
    {
        Wpm.Implement.Manager.IEntity entity;
        public object InternalEntity => this.entity;

        public Entity(Wpm.Implement.Manager.IEntity entity)
        {
            this.entity = entity;
        }
    }
}
