/*
 * Holds the shared logic for cutting machine managers, which subclasses drive by overriding the
 * entity keys. The base properties return null for those keys, and the id lookups return null
 * until a subclass overrides them. Machine lists are loaded from the context's entity manager on
 * first read and kept until SolrozoCamContext is assigned again, and the name lookup searches that
 * cached list. Every query first checks for a context and yields null without one, while the
 * machine manager is created lazily and is kept across context changes.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

#endregion


using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;
using EntityList = Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.EntityList;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Base CuttingMachine Manager
    /// </summary>
    public class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
    {
        #region Variables

        /// <summary>
        /// Cache for CuttingMachineList; null means not loaded yet, and the SolrozoCamContext
        /// setter resets it.
        /// </summary>
        private List<SolrozoCamCuttingMachine> _solrozoCamCuttingMachineList;
        /// <summary>
        /// Cache for CuttingMachine3DList, reset together with the other cache when the context
        /// changes.
        /// </summary>
        private List<SolrozoCamCuttingMachine> _solrozoCamCutting3DMachineList;
        private ISolrozoCamContext _solrozoCamContext;

        /// <summary>
        /// Created on first use by the MachineManager property and never reset, so one instance
        /// serves every context set later.
        /// </summary>
        private IMachineManager _machineManager;

        #endregion

        #region Get entity keys

        /// <summary>
        /// These keys decide which entity types the lists and queries below read; a subclass must
        /// override them for those members to query anything meaningful.
        /// </summary>
        public virtual string ToolClassKey => null;
        public virtual string EntityTypeKey => null;
        public virtual string EntityType3DKey => null;

        #endregion

        #region Get entities

        /// <summary>
        /// Loaded once and cached until another context is set. Later changes in SolrozoCam are not
        /// reflected.
        /// </summary>
        public List<SolrozoCamCuttingMachine> CuttingMachineList
        {
            get
            {
                if (SolrozoCamContext == null)
                    return null;

                // Only the first read after a context assignment queries SolrozoCam; later reads
                // return the same list instance, so callers that modify it change what everyone
                // sees.
                if (_solrozoCamCuttingMachineList == null)
                {
                    var entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(EntityTypeKey);
                    entityList.Fill(false);
                    // Each entity becomes a SolrozoCamCuttingMachine built from its Id and
                    // DefaultValue, the value GetCutMachine(string) matches on.
                    _solrozoCamCuttingMachineList =
                        entityList.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                }

                return _solrozoCamCuttingMachineList;
            }
        }

        public List<SolrozoCamCuttingMachine> CuttingMachine3DList
        {
            get
            {
                if (SolrozoCamContext == null)
                    return null;

                if (_solrozoCamCutting3DMachineList == null)
                {
                    // EntityType3DKey is null unless a subclass overrides it. Only
                    // SolrozoCamCuttingMachineManager does.
                    var entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(EntityType3DKey);
                    entityList.Fill(false);
                    _solrozoCamCutting3DMachineList =
                        entityList.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                }

                return _solrozoCamCutting3DMachineList;
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// SolrozoCamContext
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get => _solrozoCamContext;
            // Clearing both caches here makes the next list read reload from the new context, even
            // when the same context is assigned again.
            set { _solrozoCamContext = value; _solrozoCamCuttingMachineList = null; _solrozoCamCutting3DMachineList = null; }
        }

        /// <summary>
        /// MachineManager Member scope
        /// </summary>
        internal IMachineManager MachineManager
        {
            get
            {
                if (_machineManager == null)
                {
                    // The creation does not depend on SolrozoCamContext, so the instance can exist
                    // before any context is set.
                    _machineManager = Actcut.ResourceManager.MachineManager.Create();
                }

                return _machineManager;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Base constructeur
        /// </summary>
        public SolrozoCamBaseCuttingMachineManager()
        {
        }

        /// <summary>
        /// Nouvelle instance sur le gestionnaire de machines au trait
        /// </summary>
        /// <param name="solrozoCamContext"></param>
        public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // Assigning through the property rather than the field keeps the cache reset in one
            // place.
            SolrozoCamContext = solrozoCamContext;
        }

        #endregion

        /// <summary>
        /// Récupération d'une machine au trait via un Id
        /// </summary>
        /// <param name="machineId"></param>
        /// <returns></returns>
        public virtual ICutMachine GetCutMachine(long machineId)
        {
            // Subclasses override this; the base class has no machine type to look up and returns
            // null.
            return null;
        }

        /// <summary>
        /// Récupération d'une machine au trait via un Id
        /// </summary>
        /// <param name="machineId"></param>
        /// <returns></returns>
        public virtual ICut3DMachine GetCut3DMachine(long machineId)
        {
            return null;
        }

        /// <summary>
        /// Récupération d'une liste de classe outil d'une machine au trait
        /// </summary>
        /// <returns></returns>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList GetToolClassList(long machineId)
        {
            Wpm.Implement.Manager.IEntityList entityList = null;
            if (SolrozoCamContext != null)
            {
                // Queries ToolClassKey entities with the condition EntityTypeKey equal to
                // machineId, so the result depends on both keys a subclass provides.
                entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.EqualTo, machineId);
                entityList.Fill(false);
            }

            // Returns null when there is no context; otherwise the filled list is wrapped in the
            // wrapper EntityList type.
            return entityList != null ? new EntityList(entityList) : null;
        }

        /// <summary>
        /// Récupération d'une machine au trait via son nom
        /// </summary>
        /// <param name="machineName"></param>
        /// <returns></returns>
        public SolrozoCamCuttingMachine GetCutMachine(string machineName)
        {
            // Matches DefaultValue ignoring case, so "mill-a" finds "MILL-A"; with duplicate names
            // the first in list order wins, and no match or no context gives null. The first read
            // may trigger the load.
            return CuttingMachineList != null ? CuttingMachineList.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, StringComparison.OrdinalIgnoreCase)) : null;
        }
    }
}
