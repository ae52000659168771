/*
 * Wraps a Wpm.Implement.Manager context behind InterfaceSolrozoCam.IContext and hands it back
 * untyped through InternalContext.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Context
    /// </summary>
    internal class Context : InterfaceSolrozoCam.IContext
    {
        private Wpm.Implement.Manager.IContext context;

        /// <summary>
        /// Callers must cast this back to the Wpm context type; it is null when the constructor was
        /// given null.
        /// </summary>
        public object InternalContext => context;


        public Context(Wpm.Implement.Manager.IContext context)
        {
            this.context = context ;
        }
    }
}
