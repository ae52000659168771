using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        private const string Cut3DMachineTypeKey = "_CUT3D_MACHINE_TYPE";
        private const string CutMachineToolClassKey = "_CUT_MACHINE_TOOLCLASS";

        /// <summary>
        ///     Clé de la valeur à renvoyer lors d'une recherche des classes d'outillages associées aux machines "SolrozoCamBaseCuttingMachine"
        /// </summary>
        public override string ToolClassKey => "";

        /// <summary>
        ///     Clé de la Classe entity de la machine cutter "SolrozoCamBaseCuttingMachine"
        /// </summary>
        public override string EntityTypeKey => "";

        public SolrozoCam3DCuttingMachineManager() : base()
        {

        }

        public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext)
        {

        }

        /// <summary>
        /// Overrides the base version, which always returns null, so this manager serves 3D
        /// machines only.
        /// </summary>
        public override ICut3DMachine GetCut3DMachine(long machineId)
        {
            // Without a context there is nothing to look the machine up in, so null is returned
            // instead of wrapping a lookup.
            return SolrozoCamContext != null ? new CutMachine3D(MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machineId)) : null;
        }
    }
}
