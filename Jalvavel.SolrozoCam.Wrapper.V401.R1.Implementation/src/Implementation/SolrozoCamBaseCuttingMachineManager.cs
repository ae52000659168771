/*
 * Serves as the base for the cutting machine managers. It lists machines and tool classes from the
 * context's EntityManager using two keys that subclasses override, and it caches the machine list
 * per instance. Lookups by name go through that cached list. Lookups by id are left to subclass
 * overrides, which use the MachineManager this class creates on first access. A context must be
 * set, through the constructor or the SolrozoCamContext property, before any list or lookup
 * returns something other than null.
 */
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;
using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
    {
        #region Attributs

        /// <summary>
        /// Filled on the first read of CuttingMachineList that has a context, and null until then.
        /// </summary>
        private List<SolrozoCamCuttingMachine> _cuttingMachineList;
        private ISolrozoCamContext _solrozoCamContext;
        /// <summary>
        /// Created on the first access to MachineManager and then reused for the life of this
        /// instance.
        /// </summary>
        private IMachineManager _machineManager;

        #endregion // Attributs

        #region Propriétés

        /// <summary>
        /// The base returns null for both keys, so list queries only make sense through a subclass
        /// that overrides them.
        /// </summary>
        public virtual string ToolClassKey
        {
            get
            {
                return null;
            }
        }

        public virtual string EntityTypeKey
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The list is loaded once and then cached. A later change of SolrozoCamContext does not
        /// reload it, and without a context the getter returns null.
        /// </summary>
        public List<SolrozoCamCuttingMachine> CuttingMachineList
        {
            get
            {
                if (_solrozoCamContext != null)
                {
                    if (_cuttingMachineList == null)
                    {
                        // The list holds entities of the EntityTypeKey type. Fill(false) loads it
                        // before the projection below enumerates it.
                        var list = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(EntityTypeKey);
                        list.Fill(false);
                        // Each entity becomes a SolrozoCamCuttingMachine that carries its Id and
                        // DefaultValue; GetCutMachine(string) matches on the DefaultValue.
                        _cuttingMachineList = list.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }

                    return _cuttingMachineList;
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
                if (_machineManager == null) _machineManager = Actcut.ResourceManager.MachineManager.Create();
                return _machineManager;
            }
        }

        #endregion // Propriétés

        #region Constructeurs

        public SolrozoCamBaseCuttingMachineManager()
            : base()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor first and then stores the context. The machine
        /// list cache stays empty until its first read.
        /// </summary>
        public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            _solrozoCamContext = solrozoCamContext;
        }

        #endregion // Constructeurs

        #region Méthodes

        /// <summary>
        /// Both id lookups return null here. The 2D and 3D managers each override one of them.
        /// </summary>
        public virtual ICutMachine GetCutMachine(long machineId)
        {
            return null;
        }

        public virtual ICut3DMachine GetCut3DMachine(long machineId)
        {
            return null;
        }

        /// <summary>
        /// Queries entities of the ToolClassKey type whose EntityTypeKey field equals machineId,
        /// loads them and wraps the result in EntityList. For example, a machineId of 12 selects
        /// every tool class whose EntityTypeKey field holds 12. Returns null when no context is
        /// set.
        /// </summary>
        public IEntityList GetToolClassList(long machineId)
        {
            if (_solrozoCamContext != null)
            {
                Wpm.Implement.Manager.IEntityList list = null;

                list = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.IsEqual, machineId);
                list.Fill(false);

                if (list != null) return new EntityList(list);
            }

            return null;
        }

        /// <summary>
        /// Compares DefaultValue with machineName using an ordinal, case-insensitive comparison, so
        /// "Laser1" and "LASER1" match. When names repeat, the first match wins. Returns null when
        /// nothing matches or no context is set. Reading CuttingMachineList here can trigger the
        /// first load.
        /// </summary>
        public SolrozoCamCuttingMachine GetCutMachine(string machineName)
        {
            if (CuttingMachineList != null) { return CuttingMachineList.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, System.StringComparison.OrdinalIgnoreCase)); }

            return null;
        }
        #endregion // Méthodes
    }
}
