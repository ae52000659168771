using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ICutMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine;
using ICut3DMachine = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Base for the 2D and 3D managers: derived classes supply the entity type keys and the machine
    /// lookup by id; this class caches machine lists and resolves machines by name.
    /// </summary>
    public class SolrozoCamBaseCuttingMachineManager : SolrozoCamBase, ISolrozoCamCuttingMachineManager
    {
        List<SolrozoCamCuttingMachine> cuttingMachineList = null;
        List<SolrozoCamCuttingMachine> cutting3DMachineList = null;
        ISolrozoCamContext solrozoCamContext = null;
        IMachineManager machManager = null;
        /// <summary>
        /// Clé de la liste d'outil
        /// </summary>
        public virtual string ToolClassKey
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Clé du type de l'entité
        /// </summary>
        public virtual string EntityTypeKey
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Clé du type de l'entité 3D
        /// </summary>
        public virtual string EntityType3DKey
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Liste des machines de découpe
        /// </summary>
        public List<SolrozoCamCuttingMachine> CuttingMachineList
        {
            get
            {
                if (solrozoCamContext != null)
                {
                    // The list is loaded once and then cached; later changes to the machines in
                    // the database are not seen, and changing the context clears the cache.
                    if (cuttingMachineList == null)
                    {
                        var entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(EntityTypeKey);
                        entityList.Fill(false);
                        // Each machine keeps the entity id and its default value, which
                        // GetCutMachine(string) matches names against.
                        cuttingMachineList = entityList.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }
                    return cuttingMachineList;
                }
                return null;
            }
        }

        /// <summary>
        /// Liste des machines de découpe
        /// </summary>
        public List<SolrozoCamCuttingMachine> CuttingMachine3DList
        {
            get
            {
                if (solrozoCamContext != null)
                {
                    // Same one-time caching as CuttingMachineList, using the 3D type key.
                    if (cutting3DMachineList == null)
                    {
                        var entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(EntityType3DKey);
                        entityList.Fill(false);
                        cutting3DMachineList = entityList.Select(item => new SolrozoCamCuttingMachine(item.Id, item.DefaultValue)).ToList();
                    }
                    return cutting3DMachineList;
                }
                return null;
            }
        }

        /// <summary>
        /// Contexte Solrozo Cam
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return solrozoCamContext; }
            set { solrozoCamContext= value; cuttingMachineList = null; cutting3DMachineList = null; }
        }

        /// <summary>
        /// Gestionnaire de machine de découpe
        /// </summary>
		internal IMachineManager MachineManager
        {
            get
            {
                // The machine manager is created lazily on first use and then reused for every
                // lookup.
                if (machManager == null) machManager = Actcut.ResourceManager.MachineManager.Create();
                return machManager;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SolrozoCamBaseCuttingMachineManager() { }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="solrozoCamContext">Contexte Solrozo Cam</param>
        public SolrozoCamBaseCuttingMachineManager(ISolrozoCamContext solrozoCamContext) : this() 
        {
            SolrozoCamContext = solrozoCamContext; 
        }

        /// <summary>
        /// Retourne une coupeuse à partir de son id
        /// </summary>
        /// <param name="machineId">id de la coupeuse</param>
        /// <returns>Coupeuse Solrozo Cam Mécanique ou Laser</returns>
        public virtual ICutMachine GetCutMachine(long machineId)
        {
            return null;
        }

        /// <summary>
        /// Retourne une coupeuse à partir de son id
        /// </summary>
        /// <param name="machineId">id de la coupeuse</param>
        /// <returns>Coupeuse Solrozo Cam Mécanique ou Laser</returns>
        public virtual ICut3DMachine GetCut3DMachine(long machineId)
        {
            return null;
        }

        /// <summary>
        /// Liste des outils
        /// </summary>
        /// <param name="machineId">Identifiant de la machine</param>
        /// <returns>Liste des outils en fonction de l'id de la machine</returns>
        public IEntityList GetToolClassList(long machineId)
        {
            if (solrozoCamContext != null)
            {
                // Selects tool classes whose machine-type field equals machineId, using
                // EntityTypeKey as the field name.
                var toolClassList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(ToolClassKey, EntityTypeKey, ConditionOperator.Equal, machineId);
                toolClassList.Fill(false);

                // This test comes after Fill has already been called on the list, so it only
                // decides whether to wrap the result.
                if (toolClassList != null)
                    return new EntityList(toolClassList);
            
            }
            return null;
        }

        /// <summary>
        /// Retourne une machine de coupe via son nom
        /// </summary>
        /// <param name="machineName">Nom de la machine</param>
        /// <returns>Machine de coupe</returns>
        public SolrozoCamCuttingMachine GetCutMachine(string machineName)
        {
            // Name matching ignores case; with several matches the first in list order wins, and
            // no match or no context gives null.
            if (CuttingMachineList != null)
                return CuttingMachineList.FirstOrDefault(mc => mc.DefaultValue.Equals(machineName, StringComparison.OrdinalIgnoreCase));
            else
                return null;
        }
    }
}
