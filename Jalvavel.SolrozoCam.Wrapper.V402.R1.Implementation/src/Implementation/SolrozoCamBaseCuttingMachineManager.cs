/*
 * Gives access to the cutting machines in the environment reached through an ISolrozoCamContext.
 * It offers a cached list of machines built from the entity type named by EntityTypeKey, lookup by
 * name against that list, and the tool-class entities linked to a machine id. Both keys are
 * virtual and null here, so derived managers supply them, along with the GetCutMachine and
 * GetCut3DMachine overrides that use the lazily created MachineManager. Every query returns null
 * when no context is set, and assigning a new context drops the cached list so the next read
 * reloads it.
 */
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam;
using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
    {
        /// <summary>
        ///     Clé de la valeur à renvoyer lors d'une recherche des classes d'outillages associées aux machines "SolrozoCamBaseCuttingMachine"
        /// </summary>
        public virtual string ToolClassKey => null;

        /// <summary>
        ///     Clé de la Classe entity de la machine cutter "SolrozoCamBaseCuttingMachine"
        /// </summary>
        public virtual string EntityTypeKey => null;

        /// <summary>
        /// Get all the cutting machines inside SolrozoCam's environment
        /// </summary>
        public List<SolrozoCamCuttingMachine> CuttingMachineList
        {
            get
            {
                if (SolrozoCamContext != null)
                {

                    // The list is built once per context and then reused; on the first read the
                    // entity list is filled, then each entity becomes a machine holding its Id and
                    // DefaultValue.
                    if (_cuttingMachineList == null)
                    {
                        var entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                            .GetEntityList(EntityTypeKey);
                        entityList.Fill(false);
                        _cuttingMachineList = entityList.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }
                    return _cuttingMachineList;
                }
                return null;
            }
        }

        private ISolrozoCamContext _solrozoCamContext;
        /// <summary>
        /// Clearing the cache here keeps CuttingMachineList from returning machines that belong to
        /// a previous context.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get => _solrozoCamContext; set { _solrozoCamContext = value; _cuttingMachineList = null; } }

        private List<SolrozoCamCuttingMachine> _cuttingMachineList;

        /// <summary>
        /// Created on first use and then kept for the lifetime of this manager.
        /// </summary>
        internal IMachineManager MachineManager => _machineManager ?? (_machineManager = Actcut.ResourceManager.MachineManager.Create());

        private IMachineManager _machineManager;

        public SolrozoCamBaseCuttingMachineManager() : base()
        {

        }

        public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// The base returns null; derived managers override it to build the machine through
        /// MachineManager.
        /// </summary>
        public virtual ICutMachine GetCutMachine(long machineId)
        {
            return null;
        }

        public virtual ICut3DMachine GetCut3DMachine(long machineId)
        {
            return null;
        }

        public IEntityList GetToolClassList(long machineId)
        {
            if (SolrozoCamContext != null)
            {
                // Selects entities of the ToolClassKey type whose EntityTypeKey field equals
                // machineId.
                var result = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager
                   .GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.Equal, machineId);
                result?.Fill(false);
                return result != null ? new EntityList(result) : null;
            }

            return null;
        }

        public SolrozoCamCuttingMachine GetCutMachine(string machineName)
        {
            // Names match case-insensitively and the first hit wins; the result is null when no
            // context is set or no machine matches.
            return CuttingMachineList?.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
