/*
 * Provides the 3D variant of the base cutting-machine manager. It supplies the tool-class and
 * entity-type keys that the base uses for its entity-list queries, and wraps the machine manager's
 * 3D machine for a given id in a CutMachine3D.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        private const string CUT3D_MACHINE_TYPE_KEY = "_CUT3D_MACHINE_TYPE";
        private const string CUT_MACHINE_TOOLCLASS_KEY = "_CUT_MACHINE_TOOLCLASS";

        public override string ToolClassKey
        {
            get
            {
                return CUT_MACHINE_TOOLCLASS_KEY;
            }
        }
        /// <summary>
        /// Returns the 3D machine type key, so the inherited CuttingMachineList and
        /// GetToolClassList query 3D machine entities.
        /// </summary>
        public override string EntityTypeKey
        {
            get
            {
                return CUT3D_MACHINE_TYPE_KEY;
            }
        }

        public SolrozoCam3DCuttingMachineManager() { }

        public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext) { }

        /// <summary>
        /// Retourne une coupeuse à partir de son id
        /// </summary>
        /// <param name="machineId">id de la coupeuse</param>
        /// <returns>Coupeuse Solrozo Cam Mécanique ou Laser</returns>
        public override ICut3DMachine GetCut3DMachine(long machineId)
        {
            // With no context there is nothing to convert for the machine manager, so null is
            // returned instead of a wrapper.
            if (SolrozoCamContext != null)
                return new CutMachine3D(MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));

            return null;
        }
    }
}
