using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Entity List
    /// </summary>
    internal class EntityList : InterfaceSolrozoCam.IEntityList
    {
        /// <summary>
        /// Property
        /// </summary>
        private Wpm.Implement.Manager.IEntityList entityList;

        /// <summary>
        /// Get Internal Entity List
        /// </summary>
        public object InternalEntityList => entityList;

        /// <summary>
        /// Create Solrozo Entity List
        /// </summary>
        /// <param name="entityList">Solrozo Entity List</param>
        public EntityList(Wpm.Implement.Manager.IEntityList entityList)
        {
            // Stored as given, possibly null; InternalEntityList returns this same reference typed
            // as object, keeping Wpm types out of the interface.
            this.entityList = entityList;
        }
    }
}
