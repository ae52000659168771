/*
 * Specializes the base cutting-machine manager for 3D machines. Its EntityTypeKey makes the
 * inherited CuttingMachineList and name lookup read "_CUT3D_MACHINE_TYPE" entities.
 * GetCut3DMachine loads one machine through the base's lazily created MachineManager and wraps it;
 * GetCutMachine(long) keeps the base version, which returns null.
 */
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation;
using ValvoNia.Base;
using System.Linq;
using Actcut.ResourceManager;
using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	/// <summary>
	/// Use the manager to get 3D cutting machines from the SolrozoCam DB
	/// </summary>
	public class SolrozoCam3DCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
	{
		#region Private constants

		private const string WP_CUT3D_MACHINE_TYPE_FIELD = "_CUT3D_MACHINE_TYPE";

		private const string WP_CUT_MACHINE_TOOL_CLASS_FIELD = "_CUT_MACHINE_TOOLCLASS";

		#endregion Private constants

		#region Public properties overrides

		/// <summary>
		/// The inherited GetToolClassList lists this entity type, keeping only rows whose
		/// EntityTypeKey field equals the machine id.
		/// </summary>
		public override string ToolClassKey
		{
			get
			{
				return WP_CUT_MACHINE_TOOL_CLASS_FIELD;
			}
		}

		public override string EntityTypeKey
		{
			get
			{
				return WP_CUT3D_MACHINE_TYPE_FIELD;
			}
		}

		#endregion Public properties overrides

		#region Constructors

		public SolrozoCam3DCuttingMachineManager() : base() { }
		public SolrozoCam3DCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext) { }

		#endregion Constructors

		public override Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine GetCut3DMachine(long machineId)
		{
			// Without a context there is nothing to query, so null is returned.
			if (SolrozoCamContext != null)
			{
				return new CutMachine3D(MachineManager.GetCut3DMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));
			}

			return null;
		}
	}
}
