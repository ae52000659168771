/*
 * Holds a Wpm.Implement.Manager.IEntityList behind the wrapper's IEntityList interface and returns
 * it untyped through InternalEntityList.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de IEntityList
    /// </summary>
    internal class EntityList : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList
    {
        /// <summary>
        /// Set once by the constructor to the list given, null included, and only read by
        /// InternalEntityList.
        /// </summary>
        private Wpm.Implement.Manager.IEntityList _matiereList;

        public object InternalEntityList
        {
            get { return this._matiereList; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="entityList"></param>
        public EntityList(Wpm.Implement.Manager.IEntityList entityList)
        {
            this._matiereList = entityList;
        }
    }
}
