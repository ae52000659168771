using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  /// <summary>
  /// Two adapters, one holding a 2D cut machine and one holding a 3D cut machine from the resource
  /// manager. Each exposes its held machine only as an untyped object, so callers must cast it back
  /// to the matching interface.
  /// </summary>
  internal class CutMachine : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine
  {
    private Actcut.ResourceManager.ICutMachine innerCutMachine;
    public object InternalCutMachine => innerCutMachine;
    public CutMachine(Actcut.ResourceManager.ICutMachine cutMachine)
    {
      innerCutMachine = cutMachine;
    }
  }

  internal class CutMachine3D : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine
  {
    private Actcut.ResourceManager.ICut3DMachine innerCutMachine;
    public object InternalCutMachine => innerCutMachine;
    public CutMachine3D(Actcut.ResourceManager.ICut3DMachine cutMachine)
    {
      innerCutMachine = cutMachine;
    }
  }
}
