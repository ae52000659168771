/*
 * Wraps a Wpm.Implement.Manager entity behind IEntity, returning the wrapped object untyped
 * through InternalEntity for callers to cast back.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class Entity : IEntity
    {
        private Wpm.Implement.Manager.IEntity entity;

        public Entity(Wpm.Implement.Manager.IEntity entity)
        {
            this.entity = entity;
        }

        public object InternalEntity => entity;
    }
}
