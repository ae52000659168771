/*
 * Two thin wrappers, one for a 2D and one for a 3D resource-manager cutting machine; each hands
 * the machine back as a plain object, so interface callers never touch resource-manager types.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    class CutMachine : InterfaceSolrozoCam.ICutMachine
    {
        Actcut.ResourceManager.ICutMachine _cutMachine;
        public object InternalCutMachine => this._cutMachine;
        public CutMachine(Actcut.ResourceManager.ICutMachine cutMachine)
        {
            this._cutMachine = cutMachine;
        }
    }

    class CutMachine3D : InterfaceSolrozoCam.ICut3DMachine
    {
        Actcut.ResourceManager.ICut3DMachine _cutMachine;
        public object InternalCutMachine => this._cutMachine;
        public CutMachine3D(Actcut.ResourceManager.ICut3DMachine cutMachine)
        {
            this._cutMachine = cutMachine;
        }
    }

}
