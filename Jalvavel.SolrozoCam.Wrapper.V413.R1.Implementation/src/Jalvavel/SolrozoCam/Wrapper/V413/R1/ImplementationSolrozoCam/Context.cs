/*
 * Wraps a Wpm.Implement.Manager context behind IContext, returning the wrapped object untyped
 * through InternalContext for callers to cast back.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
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
