// Written for this version (no piece of 4.0.1 holds it), as the 4.1.3 wrapper (042) has it; the callers here name it.
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wraps a host entity list. The value is exposed untyped as object.
    /// </summary>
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
