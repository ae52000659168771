/*
 * Wraps a resource-manager 3D cut machine behind the wrapper interface and returns it untyped
 * through InternalCutMachine for callers to cast back.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Actcut.ResourceManager;
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

    internal class CutMachine3D : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine
    {
        Actcut.ResourceManager.ICut3DMachine cutMachine;
        public object InternalCutMachine => this.cutMachine;

        public CutMachine3D(Actcut.ResourceManager.ICut3DMachine cutMachine)
        {
            this.cutMachine = cutMachine;
        }
    }
}
