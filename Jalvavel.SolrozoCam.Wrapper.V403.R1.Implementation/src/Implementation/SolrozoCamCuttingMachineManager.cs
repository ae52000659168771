/*
 * Manager for ordinary (2D) cutting machines. It sets all three base keys, so both
 * CuttingMachineList and CuttingMachine3DList are filled here. GetCutMachine(long) wraps the
 * machine fetched through the shared MachineManager.
 */
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
	public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
	{
		private const string _cutMachineType = "_CUT_MACHINE_TYPE";

		private const string _cutMachineToolClass = "_CUT_MACHINE_TOOLCLASS";

		private const string _cut3dMachineType = "_CUT3D_MACHINE_TYPE";

		public override string ToolClassKey => "_CUT_MACHINE_TOOLCLASS";

		public override string EntityTypeKey => "_CUT_MACHINE_TYPE";

		public override string EntityType3DKey => "_CUT3D_MACHINE_TYPE";

		public SolrozoCamCuttingMachineManager()
		{
		}

		public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
			: base(solrozoCamContext)
		{
		}

		/// <summary>
		/// Returns null while no context is set. GetCut3DMachine is not overridden, so it still
		/// returns the base null.
		/// </summary>
		public override ICutMachine GetCutMachine(long machineId)
		{
			if (base.SolrozoCamContext != null)
			{
				return new CutMachine(base.MachineManager.GetCutMachine(SolrozoCamHelper.ToContext(base.SolrozoCamContext.Context), machineId));
			}
			return null;
		}
	}
}
