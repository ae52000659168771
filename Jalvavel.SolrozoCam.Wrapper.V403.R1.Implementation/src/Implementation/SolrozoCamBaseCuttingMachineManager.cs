/*
 * Base class for the machine managers. Subclasses choose the entity types by overriding the key
 * properties, and this class uses those keys to query the context's entity manager. The machine
 * lists are loaded once, on first read, and then cached. Lookups by id go through a MachineManager
 * that is also created once and then reused. Every query returns null while SolrozoCamContext is
 * unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;

using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
	public class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
	{
		/// <summary>
		/// Filled on the first read of CuttingMachineList and never reloaded, even if
		/// SolrozoCamContext is replaced later.
		/// </summary>
		private List<SolrozoCamCuttingMachine> _cuttingMachineList;

		private List<SolrozoCamCuttingMachine> _cuttingMachine3DList;

		private ISolrozoCamContext _solrozoCamContext;

		private IMachineManager _machineManager;

		/// <summary>
		/// The base class returns null for all three keys, and a subclass supplies the entity type
		/// names the queries use.
		/// </summary>
		public virtual string ToolClassKey => null;

		public virtual string EntityTypeKey => null;

		public virtual string EntityType3DKey => null;

		public List<SolrozoCamCuttingMachine> CuttingMachineList
		{
			get
			{
				if (SolrozoCamContext != null)
				{
					if (_cuttingMachineList == null)
					{
						// Fill is called with bExcludeObsoletes false, so obsolete machines are
						// listed too. Each entity becomes a SolrozoCamCuttingMachine holding only
						// its Id and DefaultValue.
						Wpm.Implement.Manager.IEntityList entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(EntityTypeKey);
						entityList.Fill(bExcludeObsoletes: false);
						_cuttingMachineList = (from item in entityList.Select((Wpm.Implement.Manager.IEntity item) => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue))
							select item).ToList();
					}
					return _cuttingMachineList;
				}
				return null;
			}
		}

		public List<SolrozoCamCuttingMachine> CuttingMachine3DList
		{
			get
			{
				if (SolrozoCamContext != null)
				{
					if (_cuttingMachine3DList == null)
					{
						// Uses EntityType3DKey, so this list depends on a subclass overriding that
						// key. Otherwise it works like CuttingMachineList.
						Wpm.Implement.Manager.IEntityList entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(EntityType3DKey);
						entityList.Fill(bExcludeObsoletes: false);
						_cuttingMachine3DList = (from item in entityList.Select((Wpm.Implement.Manager.IEntity item) => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue))
							select item).ToList();
					}
					return _cuttingMachine3DList;
				}
				return null;
			}
		}

		public ISolrozoCamContext SolrozoCamContext
		{
			get
			{
				return _solrozoCamContext;
			}
			set
			{
				_solrozoCamContext = value;
			}
		}

		internal IMachineManager MachineManager
		{
			get
			{
				if (_machineManager == null)
				{
					// Created on first use and shared by the subclasses' GetCutMachine and
					// GetCut3DMachine calls.
					_machineManager = Actcut.ResourceManager.MachineManager.Create();
				}
				return _machineManager;
			}
		}

		public SolrozoCamBaseCuttingMachineManager()
		{
		}

		public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
			: this()
		{
			_solrozoCamContext = solrozoCamContext;
		}

		public virtual ICutMachine GetCutMachine(long machineId)
		{
			return null;
		}

		public virtual ICut3DMachine GetCut3DMachine(long machineId)
		{
			return null;
		}

		public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList GetToolClassList(long machineId)
		{
			if (SolrozoCamContext != null)
			{
				// Requests ToolClassKey entities under an Equal condition on EntityTypeKey against
				// machineId, including obsolete ones. Returns null when there is no context or no
				// list comes back.
				Wpm.Implement.Manager.IEntityList entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.Equal, machineId);
				if (entityList != null)
				{
					entityList.Fill(bExcludeObsoletes: false);
					return new ImplementationSolrozoCam.EntityList(entityList);
				}
				return null;
			}
			return null;
		}

		public SolrozoCamCuttingMachine GetCutMachine(string machineName)
		{
			if (CuttingMachineList != null)
			{
				// Matches DefaultValue ordinally, ignoring case, so "LASER1" finds "laser1". With
				// duplicate names the first entry in list order wins, and null means no match.
				return CuttingMachineList.FirstOrDefault((SolrozoCamCuttingMachine mc) => mc.DefaultValue.Equals(machineName, StringComparison.OrdinalIgnoreCase));
			}
			return null;
		}
	}
}
