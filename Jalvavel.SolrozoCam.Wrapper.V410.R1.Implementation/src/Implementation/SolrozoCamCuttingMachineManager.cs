/*
 * Serves 2D cutting machines on top of the base manager, setting all three keys so
 * CuttingMachineList reads the 2D machine type, CuttingMachine3DList the 3D machine type, and
 * GetToolClassList the tool class entities for a machine id. GetCutMachine wraps the machine
 * loaded by id in a CutMachine, while GetCut3DMachine keeps the base behaviour and returns null.
 */
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;

using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using CutMachine = Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.CutMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {

        private const string ENTITYTYPECUTKEY = "_CUT_MACHINE_TYPE";
        private const string ENTITYTOOLCLASSCUTKEY = "_CUT_MACHINE_TOOLCLASS";
        private const string ENTITYTYPECUT3DKEY = "_CUT3D_MACHINE_TYPE";

        public override string ToolClassKey => ENTITYTOOLCLASSCUTKEY;
        public override string EntityTypeKey => ENTITYTYPECUTKEY;
        public override string EntityType3DKey => ENTITYTYPECUT3DKEY;

        public SolrozoCamCuttingMachineManager() : base()
        {

        }

        public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext)
        {

        }

        /// <summary>
        /// Null until a context is set, so callers must assign one first.
        /// </summary>
        public override ICutMachine GetCutMachine(long machineId)
        {
            if (SolrozoCamContext != null)
            {
                return new CutMachine(MachineManager.GetCutMachine(SolrozoCamContext.Context.ToContext(), machineId));
            }

            return null;
        }

    }
}
