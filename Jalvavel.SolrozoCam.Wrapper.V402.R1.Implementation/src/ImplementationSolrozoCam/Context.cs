/*
 * Holds a Wpm.Implement.Manager.IContext behind the wrapper's IContext interface and hands it back
 * untyped; it adds no behaviour of its own.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de IContext
    /// </summary>
    internal class Context : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext
    {
        private Wpm.Implement.Manager.IContext _context;

        /// <summary>
        /// Callers must cast this object back to the library type to use it.
        /// </summary>
        public object InternalContext
        {
            get { return this._context; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="context"></param>
        public Context(Wpm.Implement.Manager.IContext context)
        {
            this._context = context;
        }
    }
}
