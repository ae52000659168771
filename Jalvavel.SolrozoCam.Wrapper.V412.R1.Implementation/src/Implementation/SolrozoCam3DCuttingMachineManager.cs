/*
 * Manager for 3D cutting machines. It reuses the base manager's context-keyed entity lists and
 * tool-class lookup, supplying the 3D machine type key as its entity type, and resolves a 3D
 * machine by id through the shared, lazily created machine manager.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Implementation of the object "SolrozoCam3DCuttingMachineManager"
    /// </summary>
    public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
    {
        private const string machineClassType = "_CUT3D_MACHINE_TYPE";
        private const string machineTool = "_CUT_MACHINE_TOOLCLASS";
        public override string ToolClassKey
        {
            get { return "_CUT_MACHINE_TOOLCLASS"; }
        }
        public override string EntityTypeKey
        {
            get { return "_CUT3D_MACHINE_TYPE"; }
        }

        public SolrozoCam3DCuttingMachineManager()
            : base()
        { }

        public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : base(solrozoCamContext)
        { }

        /// <summary>
        /// Returns null while no context is set. Otherwise it converts the wrapper context with
        /// SolrozoCamHelper.ToContext, asks MachineManager for the machine with that id and wraps
        /// the result in CutMachine3D.
        /// </summary>
        public override ICut3DMachine GetCut3DMachine(long machineId)
        {
            if (this.SolrozoCamContext != null)
                return new CutMachine3D(this.MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machineId));

            return null;
        }
    }
}
