/*
 * Wraps an Actcut.NestingManager nesting behind INesting, returning the wrapped object untyped
 * through InternalNesting for callers to cast back.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class Nesting : INesting
    {
        private Actcut.NestingManager.INesting nesting;

        public Nesting(Actcut.NestingManager.INesting nesting)
        {
            this.nesting = nesting;
        }

        public object InternalNesting => nesting;
    }
}
