/*
 * Wraps a manager entity list and returns it as a plain object, so callers depend only on the
 * interface.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    class EntityList : InterfaceSolrozoCam.IEntityList
    {
        Wpm.Implement.Manager.IEntityList _entityList;

        public object InternalEntityList => this._entityList;

        public EntityList(Wpm.Implement.Manager.IEntityList entityList)
        {          
            this._entityList = entityList;
        }
    }
}
