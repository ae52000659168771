/*
 * Wraps a nesting-manager nesting behind the wrapper interface and returns the stored object
 * untyped through InternalNesting for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Actcut.NestingManager;
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

    internal class Nesting : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting
    {
        Actcut.NestingManager.INesting nesting;
        public object InternalNesting => this.nesting;

        public Nesting(Actcut.NestingManager.INesting nesting)
        {
            this.nesting = nesting;
        }
    }
}
