/*
 * Specializes the base cutting-machine manager for 3D machines. Its entity type key names the 3D
 * machine type, so the inherited CuttingMachineList, GetCutMachine(string) and GetToolClassList
 * work on 3D machine entities. GetCut3DMachine wraps a machine fetched through the shared
 * MachineManager.
 */
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
	public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
	{
		private const string _cut3dMachineType = "_CUT3D_MACHINE_TYPE";

		private const string _cutMachineToolClass = "_CUT_MACHINE_TOOLCLASS";

		public override string ToolClassKey => "_CUT_MACHINE_TOOLCLASS";

		public override string EntityTypeKey => "_CUT3D_MACHINE_TYPE";

		public SolrozoCam3DCuttingMachineManager()
		{
		}

		public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
			: base(solrozoCamContext)
		{
		}

		/// <summary>
		/// Returns null while no context is set. GetCutMachine(long) is not overridden here, so it
		/// keeps the base result of null.
		/// </summary>
		public override ICut3DMachine GetCut3DMachine(long machineId)
		{
			if (base.SolrozoCamContext != null)
			{
				return new CutMachine3D(base.MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(base.SolrozoCamContext.Context), machineId));
			}
			return null;
		}
	}
}
