/*
 * Holds a Wpm.Implement.Manager.IEntity behind the wrapper's IEntity interface and returns it
 * untyped; it adds no behaviour.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de IEntity
    /// </summary>
    internal class Entity : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity
    {
        private Wpm.Implement.Manager.IEntity _entity;

        public object InternalEntity
        {
            get { return this._entity; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="entity"></param>
        public Entity(Wpm.Implement.Manager.IEntity entity)
        {
            // No null check: a null entity is stored and later returned as null.
            this._entity = entity;
        }
    }
}
