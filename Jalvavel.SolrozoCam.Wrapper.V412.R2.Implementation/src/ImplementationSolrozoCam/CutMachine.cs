/*
 * Wraps a resource-manager cut machine behind the wrapper interface and returns the stored object
 * untyped through InternalCutMachine for callers to cast back.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Actcut.ResourceManager;
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

    internal class CutMachine : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine
    {
        Actcut.ResourceManager.ICutMachine cutMachine;
        public object InternalCutMachine => this.cutMachine;

        public CutMachine(Actcut.ResourceManager.ICutMachine cutMachine)
        {
            this.cutMachine = cutMachine;
        }
    }
}
