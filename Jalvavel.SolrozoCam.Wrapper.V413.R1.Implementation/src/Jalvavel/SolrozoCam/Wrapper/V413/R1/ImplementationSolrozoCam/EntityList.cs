/*
 * Wraps a Wpm.Implement.Manager entity list behind IEntityList, returning the wrapped object
 * untyped through InternalEntityList for callers to cast back to that type.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class EntityList : IEntityList
    {
        private Wpm.Implement.Manager.IEntityList entityList;

        public EntityList(Wpm.Implement.Manager.IEntityList entityList)
        {
            this.entityList = entityList;
        }

        public object InternalEntityList => entityList;
    }
}
