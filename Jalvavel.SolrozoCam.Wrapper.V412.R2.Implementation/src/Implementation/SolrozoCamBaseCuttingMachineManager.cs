using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	/// <summary>
	/// Use the manager to get cutting machines (group A) from the SolrozoCam DB
	/// </summary>
	public class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
	{
		#region Private members

		private List<SolrozoCamCuttingMachine> _WPCuttingMachineList = null;

		private List<SolrozoCamCuttingMachine> _WPCuttingMachine3DList = null;

		private ISolrozoCamContext _solrozoCamContext = null;

		private IMachineManager _machineManager;

		#endregion Private members

		#region Public properties

		/// <summary>
		/// Base returns null; subclasses must override these keys before the list and tool class
		/// queries can resolve an entity type.
		/// </summary>
		public virtual string ToolClassKey { get { return null; } }

		public virtual string EntityTypeKey { get { return null; } }

		public virtual string EntityType3DKey { get { return null; } }

		/// <summary>
		/// List of cutting machines (group A), available in the current SolrozoCam context
		/// </summary>
		public List<SolrozoCamCuttingMachine> CuttingMachineList
		{
			// The list is loaded once and cached; later changes in the database are not seen by
			// the same manager.
			get
			{
				if (_solrozoCamContext != null)
				{
					// An empty result still yields an empty list, which is cached like any other,
					// so the query is not repeated.
					if (_WPCuttingMachineList == null)
					{
						Wpm.Implement.Manager.IEntityList wpEntityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(EntityTypeKey);
			
						wpEntityList.Fill(false);

						// Each entity keeps only its id and default value, which is also the name
						// matched by GetCutMachine(string).
						_WPCuttingMachineList = wpEntityList.Select(item => { return new SolrozoCamCuttingMachine(item.Id, item.DefaultValue); }).ToList();
					}

					return _WPCuttingMachineList;
				}

				return null;
			}
		}

		/// <summary>
		/// List of 3D cutting machines, available in the current SolrozoCam context
		/// </summary>
		public List<SolrozoCamCuttingMachine> CuttingMachine3DList
		{
			// Same load-once cache as CuttingMachineList, but keyed by EntityType3DKey.
			get
			{
				if (_solrozoCamContext != null)
				{
					if (_WPCuttingMachine3DList == null)
					{
						Wpm.Implement.Manager.IEntityList wpEntityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(EntityType3DKey);

						wpEntityList.Fill(false);

						_WPCuttingMachine3DList = wpEntityList.Select(item => { return new SolrozoCamCuttingMachine(item.Id, item.DefaultValue); }).ToList();
					}

					return _WPCuttingMachine3DList;
				}

				return null;
			}
		}

		public ISolrozoCamContext SolrozoCamContext
		{
			get { return _solrozoCamContext; }
			// Replacing the context clears cached machine lists, so they are read again from
			// the new context.
			set { _solrozoCamContext = value; _WPCuttingMachineList = null; _WPCuttingMachine3DList = null; }
		}

		internal IMachineManager MachineManager
		{
			get
			{
				// Created lazily on first use and then reused for every later machine lookup.
				if (_machineManager == null)
				{
					_machineManager = Actcut.ResourceManager.MachineManager.Create();
				}

				return _machineManager;
			}
		}

		#endregion Public properties

		#region Constructors

		public SolrozoCamBaseCuttingMachineManager() : base() {}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="solrozoCamContext"></param>
		public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : this()
		{
			_solrozoCamContext = solrozoCamContext;
		}

		#endregion Constructors

		#region Public methods

		/// <summary>
		/// Return a cutting machine given its SolrozoCam ID
		/// </summary>
		/// <param name="machineId">SolrozoCam MachineId</param>
		/// <returns></returns>
		public virtual Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine GetCutMachine(long machineId)
		{
			// Base has no 2D lookup; only subclasses that override it return a machine.
			return null;
		}

		/// <summary>
		/// Return a cutting machine given its SolrozoCam ID
		/// </summary>
		/// <param name="machineId">SolrozoCam MachineId</param>
		/// <returns></returns>
		public virtual Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine GetCut3DMachine(long machineId)
		{
			return null;
		}

		public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList GetToolClassList(long machineId)
		{
			if (_solrozoCamContext != null)
			{
				// Selects tool classes whose machine field, named by EntityTypeKey, equals
				// machineId.
				var wpEntityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.Equal, machineId);

				if (wpEntityList != null)
				{
					wpEntityList.Fill(false);

					return new Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.EntityList(wpEntityList);
				}
			}

			return null;
		}

		/// <summary>
		/// Return the cutting machine that has the given name
		/// </summary>
		/// <param name="machineName">Cutting machine name</param>
		/// <returns>nullif not found</returns>
		public SolrozoCamCuttingMachine GetCutMachine(string machineName)
		{
			// The getter triggers the first database load, and null means there is no context.
			if (CuttingMachineList != null)
			{
				// The name match ignores case; when several machines share a name, the first in
				// list order wins.
				return CuttingMachineList.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, StringComparison.OrdinalIgnoreCase));
			}

			return null;
		}

		#endregion Public methods
	}
}
