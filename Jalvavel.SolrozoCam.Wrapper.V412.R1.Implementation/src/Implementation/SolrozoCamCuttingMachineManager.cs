/*
 * Manager for 2D cutting machines. It supplies the 2D machine type key, the tool-class key and the
 * 3D type key so the base class can load both machine lists and the tool classes. It also resolves
 * a 2D machine by id through the shared machine manager.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Implementation of the object "SolrozoCamCuttingMachineManager"
    /// </summary>
    public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        private const string machineClassType = "_CUT_MACHINE_TYPE";
        private const string machineTool = "_CUT_MACHINE_TOOLCLASS";
        private const string machineClassType3D = "_CUT3D_MACHINE_TYPE";
        public override string ToolClassKey
        {
            get { return "_CUT_MACHINE_TOOLCLASS"; }
        }
        public override string EntityTypeKey
        {
            get { return "_CUT_MACHINE_TYPE"; }
        }

        public override string EntityType3DKey
        {
            get { return "_CUT3D_MACHINE_TYPE"; }
        }
        public SolrozoCamCuttingMachineManager()
            : base()
        { }

        public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : base(solrozoCamContext)
        { }

        /// <summary>
        /// Returns null without a context. Otherwise it wraps in CutMachine the machine that
        /// MachineManager finds for the converted context and the given id.
        /// </summary>
        public override ICutMachine GetCutMachine(long machineId)
        {
            if (this.SolrozoCamContext != null)
                return new CutMachine(this.MachineManager.GetCutMachine(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machineId));

            return null;
        }
    }
}
