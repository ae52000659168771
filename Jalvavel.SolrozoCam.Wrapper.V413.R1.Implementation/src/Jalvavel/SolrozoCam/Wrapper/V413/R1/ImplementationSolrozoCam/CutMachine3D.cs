/*
 * Wraps an Actcut.ResourceManager 3D cut machine behind ICut3DMachine, keeping it from
 * construction and returning it untyped through InternalCutMachine for callers to cast back.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class CutMachine3D : ICut3DMachine
    {
        private Actcut.ResourceManager.ICut3DMachine cutMachine;

        public CutMachine3D(Actcut.ResourceManager.ICut3DMachine cutMachine)
        {
            this.cutMachine = cutMachine;
        }

        public object InternalCutMachine => cutMachine;
    }
}
