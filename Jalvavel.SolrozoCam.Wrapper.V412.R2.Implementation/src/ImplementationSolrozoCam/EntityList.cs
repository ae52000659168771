/*
 * Wraps a manager-library entity list behind the wrapper interface and returns the stored object
 * untyped through InternalEntityList for callers to cast back.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using Wpm.Implement.Manager;

    internal class EntityList : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList
    {
        Wpm.Implement.Manager.IEntityList entityList;
        public object InternalEntityList => this.entityList;

        public EntityList(Wpm.Implement.Manager.IEntityList entityList)
        {
            this.entityList = entityList;
        }
    }
}
