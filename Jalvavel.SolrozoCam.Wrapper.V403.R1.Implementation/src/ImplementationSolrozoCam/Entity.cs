using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Entity
    /// </summary>
    internal class Entity : InterfaceSolrozoCam.IEntity
    {
        /// <summary>
        /// Property
        /// </summary>
        private Wpm.Implement.Manager.IEntity entity;

        /// <summary>
        /// Get Internal Entity
        /// </summary>
        public object InternalEntity => entity;

        /// <summary>
        /// Create Solrozo Entity
        /// </summary>
        /// <param name="entity">Solrozo Entity</param>
        public Entity(Wpm.Implement.Manager.IEntity entity)
        {
            // Stored as given, possibly null; InternalEntity returns this same reference as object
            // for callers that cast back to the Wpm type.
            this.entity = entity ;
        }
    }
}
