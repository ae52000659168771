/*
 * Serves 3D cutting machines on top of the base manager: EntityTypeKey points at the 3D machine
 * entity type, so the inherited CuttingMachineList, GetCutMachine(string) and GetToolClassList
 * read 3D machine entities, and GetCut3DMachine wraps the machine loaded by id in a CutMachine3D.
 */
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;

using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        private const string ENTITYTYPECUT3DKEY = "_CUT3D_MACHINE_TYPE";
        private const string ENTITYTOOLCLASSCUTKEY = "_CUT_MACHINE_TOOLCLASS";


        public override string ToolClassKey => ENTITYTOOLCLASSCUTKEY;

        public override string EntityTypeKey => ENTITYTYPECUT3DKEY;

        public SolrozoCam3DCuttingMachineManager() : base()
        {
        }

        public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext)
        {
        }

        /// <summary>
        /// Returns null until a context is set; otherwise the machine loaded through the manager's
        /// single MachineManager for the current context is wrapped.
        /// </summary>
        public override ICut3DMachine GetCut3DMachine(long machineId)
        {
            if (SolrozoCamContext != null)
            {
                return new CutMachine3D(MachineManager.GetCut3DMachine(SolrozoCamContext.Context.ToContext(), machineId));
            }

            return null;
        }
    }
}
