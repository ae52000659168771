/*
 * Base manager that reads cutting-machine data for the assigned SolrozoCam context. Subclasses
 * supply the entity keys through the virtual key properties and override the id lookups, which the
 * base answers with null. Both machine lists are loaded from the context's entity manager on first
 * read and cached, and assigning SolrozoCamContext drops both caches so the next read reloads
 * them. Name lookups go through the cached 2D list, while subclass id lookups use the lazily
 * created MachineManager.
 */
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using Wpm.Schema.Kernel;

using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Implementation of the object "SolrozoCamBaseCuttingMachineManager"
    /// </summary>
    public class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
    {
        /// <summary>
        /// These caches are filled on first read and kept until another SolrozoCamContext is
        /// assigned.
        /// </summary>
        private List<SolrozoCamCuttingMachine> cuttingMachineList;
        private List<SolrozoCamCuttingMachine> cuttingMachine3DList;
        private ISolrozoCamContext solrozoCamContext;
        private IMachineManager machineManager;

        /// <summary>
        /// Key of the entity list that GetToolClassList queries. It is null in the base, so a
        /// subclass must override it.
        /// </summary>
        public virtual string ToolClassKey
        {
            get { return null; }
        }
        public virtual string EntityTypeKey
        {
            get { return null; }
        }

        public virtual string EntityType3DKey
        {
            get { return null; }
        }

        public List<SolrozoCamCuttingMachine> CuttingMachineList
        {
            get
            {
                if (solrozoCamContext != null)
                {
                    // This branch runs once per context. Fill(false) loads the entity list before
                    // it is projected into id and default-value pairs.
                    if (cuttingMachineList == null)
                    {
                        var list = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(EntityTypeKey);
                        list.Fill(false);
                        cuttingMachineList = list.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }

                    return cuttingMachineList;
                }

                return null;
            }
        }

        public List<SolrozoCamCuttingMachine> CuttingMachine3DList
        {
            get
            {
                if (solrozoCamContext != null)
                {
                    if (cuttingMachine3DList == null)
                    {
                        // Uses EntityType3DKey, which stays null unless a subclass overrides it.
                        var list = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(EntityType3DKey);
                        list.Fill(false);
                        cuttingMachine3DList = list.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }

                    return cuttingMachine3DList;
                }

                return null;
            }
        }
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return this.solrozoCamContext; }
            // Assigning the same context again also clears both caches and forces a reload.
            set { this.solrozoCamContext = value; this.cuttingMachineList = null; this.cuttingMachine3DList = null; }
        }

        internal IMachineManager MachineManager
        {
            get
            {
                if (this.machineManager == null)
                {
                    // Created on first access and reused for every later lookup. It is not tied to
                    // the assigned context.
                    this.machineManager = Actcut.ResourceManager.MachineManager.Create();
                }

                return this.machineManager;
            }
        }

        public SolrozoCamBaseCuttingMachineManager()
            : base()
        { }

        public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // Sets the field directly because the caches are still null at construction, so
            // nothing needs clearing.
            this.solrozoCamContext = solrozoCamContext;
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
                // Requests the ToolClassKey entity list filtered with ConditionOperator.EQUAL on
                // the EntityTypeKey field against machineId, loads it and wraps it in EntityList.
                // Without a context the method returns null.
                var toolClassList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.EQUAL, machineId);
                toolClassList.Fill(false);
                if (toolClassList != null)
                    return new EntityList(toolClassList);
            }

            return null;
        }

        public SolrozoCamCuttingMachine GetCutMachine(string machineName)
        {
            // Compares the name with each machine's DefaultValue ignoring case and returns the
            // first hit. For example, "laser1" finds a machine whose DefaultValue is "LASER1".
            // Returns null when there is no context or no match.
            if (this.CuttingMachineList != null)
                return this.CuttingMachineList.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, System.StringComparison.OrdinalIgnoreCase));

            return null;
        }
    }
}
