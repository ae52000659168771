/*
 * Wraps an Actcut.ResourceManager cut machine behind ICutMachine, keeping it from construction and
 * returning it untyped through InternalCutMachine for callers to cast back.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class CutMachine : ICutMachine
    {
        private Actcut.ResourceManager.ICutMachine cutMachine;

        public CutMachine(Actcut.ResourceManager.ICutMachine cutMachine)
        {
            this.cutMachine = cutMachine;
        }

        public object InternalCutMachine => cutMachine;
    }
}
