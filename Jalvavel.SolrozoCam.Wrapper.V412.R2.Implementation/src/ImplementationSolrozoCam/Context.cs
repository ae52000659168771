/*
 * Wraps a manager-library context behind the wrapper interface and hands the stored object back
 * untyped through InternalContext for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using Wpm.Implement.Manager;

    internal class Context : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext
    {
        Wpm.Implement.Manager.IContext context;
        public object InternalContext => this.context;

        public Context(Wpm.Implement.Manager.IContext context)
        {
            this.context = context;
        }
    }
}
