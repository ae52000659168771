// Written for this version (no piece of 4.1.2 R1 holds it), as the 4.1.3 wrapper (042) has it; the callers here name it.
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wraps the nesting manager's nesting. InternalNesting returns it untyped.
    /// </summary>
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
