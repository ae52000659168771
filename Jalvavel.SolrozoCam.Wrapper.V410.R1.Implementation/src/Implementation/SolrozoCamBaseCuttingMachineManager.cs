/*
 * Provides cached lookups of cutting-machine entities for one context, and subclasses choose which
 * entity types are read by overriding the key properties. Both machine lists are filled on first
 * read from the context's EntityManager and dropped whenever SolrozoCamContext is assigned, while
 * the MachineManager instance is created once and kept across context changes. Every lookup
 * returns null when no context is set, and the id-based machine getters return null here unless a
 * subclass overrides them.
 */
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;

using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
    {
        /// <summary>
        /// GetToolClassList reads entities of this type, so it needs a subclass to supply a value.
        /// </summary>
        public virtual string ToolClassKey => null;

        public virtual string EntityTypeKey => null;

        /// <summary>
        /// Only CuttingMachine3DList reads this key.
        /// </summary>
        public virtual string EntityType3DKey => null;

        private List<SolrozoCamCuttingMachine> _cuttingMachines;

        /// <summary>
        /// The list is loaded on first read and cached; setting a different SolrozoCamContext later
        /// clears it, so it is loaded again. Without a context it returns null, not an empty list.
        /// </summary>
        public List<SolrozoCamCuttingMachine> CuttingMachineList
        {

            get
            {
                if (SolrozoCamContext != null)
                {
                    if (_cuttingMachines == null)
                    {

                        var entities = SolrozoCamContext.Context.ToContext().EntityManager
                            .GetEntityList(EntityTypeKey);
                        entities.Fill(false);

                        _cuttingMachines = entities.Select(item =>
                            new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }

                    return _cuttingMachines;
                }

                return null;
            }
        }

        /// <summary>
        /// Cache for CuttingMachine3DList, filled and cleared under the same rules as
        /// _cuttingMachines but from the EntityType3DKey entity type.
        /// </summary>
        private List<SolrozoCamCuttingMachine> _cutting3DMachines;

        public List<SolrozoCamCuttingMachine> CuttingMachine3DList
        {

            get
            {
                if (SolrozoCamContext != null)
                {
                    if (_cutting3DMachines == null)
                    {

                        var entities = SolrozoCamContext.Context.ToContext().EntityManager
                            .GetEntityList(EntityType3DKey);
                        entities.Fill(false);

                        _cutting3DMachines = entities.Select(item =>
                            new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }

                    return _cutting3DMachines;
                }

                return null;
            }
        }


        private ISolrozoCamContext _solrozoCamContext;

        public ISolrozoCamContext SolrozoCamContext
        {
            get => _solrozoCamContext;
            // Assigning any value, even the same context or null, discards both cached lists so
            // the next read reloads them from the new context.
            set { _solrozoCamContext = value; _cuttingMachines = null; _cutting3DMachines = null; }
        }


        private IMachineManager _machineManager;
        /// <summary>
        /// Created on first use and reused for the lifetime of this manager; unlike the lists, it
        /// is not reset when the context changes.
        /// </summary>
        internal IMachineManager MachineManager
        {
            get
            {
                if (_machineManager == null)
                {
                    _machineManager = Actcut.ResourceManager.MachineManager.Create();
                }

                return _machineManager;
            }
        }

        public SolrozoCamBaseCuttingMachineManager() : base()
        {
        }

        public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            // Goes through the property setter, so both caches start empty.
            SolrozoCamContext = solrozoCamContext;
        }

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
                // Loads entities of the ToolClassKey type whose EntityTypeKey field equals
                // machineId, calls Fill(false) on them as the list properties do, then wraps them
                // in an EntityList.
                var entityList = SolrozoCamContext.Context.ToContext().EntityManager
                    .GetEntityList(ToolClassKey, EntityTypeKey, Wpm.Schema.Kernel.ConditionOperator.Equal,
                        machineId);

                entityList.Fill(false);

                if (entityList != null)
                {
                    return new EntityList(entityList);
                }

            }

            return null;
        }

        /// <summary>
        /// Matches the name against each machine's DefaultValue ignoring case and returns the first
        /// hit; null when no context is set or no machine matches. Reading CuttingMachineList here
        /// may trigger its first load.
        /// </summary>
        public SolrozoCamCuttingMachine GetCutMachine(string machineName)
        {
            if (CuttingMachineList != null)
            {
                return CuttingMachineList.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, System.StringComparison.OrdinalIgnoreCase));
            }

            return null;
        }
    }
}
