/*
 * Specializes the base cutting-machine manager for standard machines. EntityTypeKey points the
 * inherited CuttingMachineList, name lookup and tool-class filter at "_CUT_MACHINE_TYPE" entities.
 * EntityType3DKey also lets the inherited CuttingMachine3DList load the 3D type. GetCutMachine
 * loads one machine by id through the base's lazily created MachineManager and wraps it in
 * CutMachine. GetCut3DMachine is not overridden, so it returns null here.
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

using CutMachine = Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.CutMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	/// <summary>
	/// Use the manager to get cutting machines (group A) from the SolrozoCam DB
	/// </summary>
	public class SolrozoCamCuttingMachineManager : SolrozoCamBaseCuttingMachineManager
	{
		#region Private constants

		private const string WP_CUT_MACHINE_TYPE_FIELD = "_CUT_MACHINE_TYPE";

		private const string WP_CUT_MACHINE_TOOL_CLASS_FIELD = "_CUT_MACHINE_TOOLCLASS";

		private const string WP_CUT3D_MACHINE_TYPE_FIELD = "_CUT3D_MACHINE_TYPE";

		#endregion Private constants

		#region Public properties overrides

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
				return WP_CUT_MACHINE_TYPE_FIELD;
			}
		}

		/// <summary>
		/// Gives the base CuttingMachine3DList its entity type; the base getter returns null.
		/// </summary>
		public override string EntityType3DKey
		{
			get
			{
				return WP_CUT3D_MACHINE_TYPE_FIELD;
			}
		}

		#endregion Public properties overrides

		#region Constructors

		public SolrozoCamCuttingMachineManager() : base() { }
		public SolrozoCamCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : base(solrozoCamContext) { }

		#endregion Constructors

		public override Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine GetCutMachine(long machineId)
		{
			// Without a context there is nothing to query, so null is returned.
			if (SolrozoCamContext != null)
			{
				return new CutMachine(MachineManager.GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machineId));
			}

			return null;
		}
	}
}
