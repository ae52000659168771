// Written for this version (no piece of 4.0.1 holds it), as the 4.1.3 wrapper (042) has it; the callers here name it.
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Hides the host context behind the interface. Callers unwrap it through InternalContext.
    /// </summary>
    internal class Context : IContext
    {
        private Wpm.Implement.Manager.IContext context;

        public Context(Wpm.Implement.Manager.IContext context)
        {
            this.context = context;
        }

        public object InternalContext => context;
    }
}
