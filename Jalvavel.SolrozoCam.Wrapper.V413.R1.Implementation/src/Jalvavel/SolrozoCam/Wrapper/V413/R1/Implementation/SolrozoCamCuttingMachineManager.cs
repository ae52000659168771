using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        /// <summary>
        /// These keys pick the entity types this manager reads: 2D machines, their tool classes,
        /// and 3D machines for CuttingMachine3DList.
        /// </summary>
        private const string CUT_MACHINE_TYPE_KEY = "_CUT_MACHINE_TYPE";
        private const string CUT_MACHINE_TOOLCLASS_KEY = "_CUT_MACHINE_TOOLCLASS";
        private const string CUT3D_MACHINE_TYPE_KEY = "_CUT3D_MACHINE_TYPE";

        public override string ToolClassKey
        {
            get
            {
                return CUT_MACHINE_TOOLCLASS_KEY;
            }
        }
        public override string EntityTypeKey
        {
            get
            {
                return CUT_MACHINE_TYPE_KEY;
            }
        }
        public override string EntityType3DKey
        {
            get
            {
                return CUT3D_MACHINE_TYPE_KEY;
            }
        }

        /// <summary>
        /// A manager built this way has no context until SolrozoCamContext is set, so lookups return
        /// null until then.
        /// </summary>
        public SolrozoCamCuttingMachineManager() {  }

        public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext) { }

        /// <summary>
        /// Retourne une coupeuse à partir de son id
        /// </summary>
        /// <param name="machineId">id de la coupeuse</param>
        /// <returns>Coupeuse Solrozo Cam Mécanique ou Laser</returns>
        public override ICutMachine GetCutMachine(long machineId)
        {
            // Without a context there is nothing to query, so null is returned instead of calling
            // the machine manager.
            if(SolrozoCamContext != null)
                return new CutMachine(MachineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));    

            return null;
        }
    }
}
