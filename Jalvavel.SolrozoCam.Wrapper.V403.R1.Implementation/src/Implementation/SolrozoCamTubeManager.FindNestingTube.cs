/*
 * Wraps the cutting-software tube nesting data for the host application, using the current context
 * converted by SolrozoCamHelper. FindNestingTube merges matching rows from two nesting tables and
 * can narrow them by cutting machine. ReadNestingTube walks the plates of a material, gathers
 * their nested tubes, clears temporary tube files, saves the material model and hands everything
 * to PopulateNestings. GetMaterialDataAmperage resolves the machine of each workshop and collects
 * candidate lists for each material. RestoreToCutNesting sends every nesting of a given name back
 * to the to-cut state inside one transaction.
 */
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using ARsc40;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using ConditionOperator = Wpm.Schema.Kernel.ConditionOperator;
using IContext = Wpm.Implement.Manager.IContext;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using INestingTube = Actcut.TubeNestingManager.INestingTube;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
	public partial class SolrozoCamTubeManager : SolrozoCamBase, Interface.ISolrozoCamTubeManager
	{
        #region FindNestingTube
        /// <summary>
        /// Passing -1 as cutMachineId turns off machine filtering, so every row named tubeName is
        /// returned.
        /// </summary>
        public InterfaceSolrozoCam.IEntityList FindNestingTube(string tubeName, long cutMachineId)
        {
            IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            IEntityList nestingTubeEntityList = null;

            List<int> cutMachineIdList = new List<int>();
            if (cutMachineId != -1)
            {
                // The list holds the Id32 of each 3D cutting cell whose MachineId differs from
                // cutMachineId. These values are later compared with each tube's CutMachineId
                // field.
                IEnumerable<IEntity> entityList = MachineManager.GetCut3DCellEntityList(context);
                if (entityList != null && entityList.Count() > 0)
                {
                    foreach (var entity in entityList.Where(item => item.GetFieldValueAsInt("MachineId") != (int)cutMachineId))
                        cutMachineIdList.Add(entity.Id32);
                }
            }
            // Rows come from the cutting tube nesting table first. Matching rows of
            // "NestingSteelTube" are then appended to the same list, so the result mixes both
            // tables.
            nestingTubeEntityList = context.EntityManager.GetEntityList(Constants.CUTTING_TUBE_NESTING_TABLE, Constants.NAMING_TUBE, ConditionOperator.Equal, tubeName);
            nestingTubeEntityList.Fill(false);

            IEntityList nestingTubeLast = context.EntityManager.GetEntityList("NestingSteelTube", Constants.NAMING_TUBE, ConditionOperator.Equal, tubeName);
            nestingTubeLast.Fill(false);
            if (nestingTubeLast != null && nestingTubeLast.Count > 0)
            {
                foreach (var item in nestingTubeLast)
                    nestingTubeEntityList.Add(item);
            }

            // If no cell qualified, the list is empty and nothing is filtered, even when a machine
            // id was given.
            if (cutMachineIdList.Count > 0)
            {
                if (nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
                {
                    // Rows to drop are collected first and removed after the loop, so the list is
                    // never changed while it is being enumerated. A row is kept only when its
                    // CutMachineId appears in cutMachineIdList.
                    List<IEntity> entityListAidRemove = new List<IEntity>();
                    foreach (var entityNestTube in nestingTubeEntityList)
                    {
                        int cutMachineIdEntity = entityNestTube.GetFieldValueAsInt("CutMachineId");
                        if (cutMachineIdList.Contains(cutMachineIdEntity))
                            continue;
                        entityListAidRemove.Add(entityNestTube);

                    }
                    if (entityListAidRemove.Count > 0)
                        entityListAidRemove.ForEach(entity => nestingTubeEntityList.Remove(entity));
                }
            }
            return new ImplementationSolrozoCam.EntityList(nestingTubeEntityList);
        }
        #endregion

        #region ReadNestingTube
        /// <summary>
        /// With a null material or no plates, an error event is raised and null is returned, so
        /// PopulateNestings is never reached.
        /// </summary>
        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {
            if (materialData == null || materialData.PlateNestings.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("Reconnaissance des tôles") + ELCParametersConstants.C_STRING_CST + Traduction.TradWord(": Aucune tôle trouvée sur la matière"));
                return null;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord("Analyse des tôles") + ELCParametersConstants.C_STRING_CST + Traduction.TradWord(" : Recherche des tôles"));
            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            List<InterfaceSolrozoCam.INestingTube> nestingTubeList = null;
            List<IEntity> nestingTubeEntity = new List<IEntity>();
            // Maps nesting keys from SaveMaterialModel across all plates. The first value stored
            // for a key wins.
            Dictionary<string, string> tubeNestingLocked = new Dictionary<string, string>();
            // Passed by ref so GetNestingTubeEntityList can set or reuse the engine. Its
            // NestingTubeList is read further down.
            INestingTubeEngine engineNestingTube = null;
            foreach (PlateNesting itemPlate in materialData.PlateNestings)
            {
                List<IEntity> nestingTubeEntityList = GetNestingTubeEntityList(ref engineNestingTube, itemPlate.Name);
                if (nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
                {
                    // nestingTubeEntity is declared outside the loop, so each plate's rows add to
                    // those of earlier plates. The count check and SaveMaterialModel below both
                    // see this running total.
                    nestingTubeEntity.AddRange(nestingTubeEntityList);
                }
                string name = itemPlate.Name;
                // Cuts the name at the first "_unlocked". For example, "T12_unlocked" and
                // "T12_unlocked_b" both become "T12". This base name is used for file cleanup and
                // the saved model.
                if (name.Contains("_unlocked"))
                    name = name.Substring(0, name.IndexOf("_unlocked"));
                if (nestingTubeEntity != null && nestingTubeEntity.Count > 0)
                {
                    RaiseSolrozoMessageEvent(string.Format("Tubes \"nestés\" trouvés : {0}", nestingTubeEntity.Count));

                    List<INestingTube> list = engineNestingTube.NestingTubeList.ToList();
                    if (list != null && list.Any())
                    {
                        if (nestingTubeList == null)
                            nestingTubeList = new List<InterfaceSolrozoCam.INestingTube>();
                        // DeleteTubeTempFile gets true only for the first tube of each plate, and
                        // false for the rest.
                        bool first = true;
                        foreach (INestingTube item in list)
                        {
                            DeleteTubeTempFile(context, name, item, first);
                            nestingTubeList.Add(new Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam.NestingTube(item));
                            first = false;
                        }
                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent("Aucun tube \"nestés\" trouvé");
                }
                RaiseSolrozoMessageEvent(Traduction.TradWord("Analyse des tôles") + ELCParametersConstants.C_STRING_CST + Traduction.TradWord(" : Informations des nestings"));

                Dictionary<string, string> result = SaveMaterialModel(context, name, nestingTubeEntity, materialData.KeepSolrozoProgramName);
                if (result != null)
                {
                    foreach (var item in result)
                        if (!tubeNestingLocked.ContainsKey(item.Key))
                            tubeNestingLocked.Add(item.Key, item.Value);
                }
            }
            // nestingTubeList stays null when no plate produced engine tubes. The true argument
            // and the lock map are passed through to PopulateNestings.
            return PopulateNestings(materialData, nestingTubeList, true, tubeNestingLocked);
        }
        #endregion

        #region GetMaterialDataAmperage
        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
        {
            // Caches the workshop of the last machine lookup. Materials sharing the same WsId one
            // after another reuse wa and cutMachine without another GetMachine call.
            var workShopId = -1;
            SolrozoCamCuttingMachine wa = null;
            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            ICut3DMachine cutMachine = null;
            Dictionary<MaterialData, List<Tuple<int, string>>> result = null;
            foreach (MaterialData material in materialDataList)
            {
                if (workShopId == -1 || material.WsId != workShopId)
                {
                    // On failure the material is skipped and workShopId is reset, so the next
                    // material triggers another lookup.
                    if (!GetMachine(material.WsName, out wa, out cutMachine))
                    {
                        RaiseSolrozoCAMError(bx.yx(19208) + material.WsName + bx.yx(19124));
                        workShopId = -1;
                        continue;
                    }
                    // Set only after a successful lookup. A failed lookup resets it to -1, so the
                    // next material looks up again.
                    workShopId = material.WsId;
                }
                // When the lookup succeeds but returns no machine, the material is skipped without
                // an error.
                if (cutMachine != null)
                {
                    List<Tuple<int, string>> res;
                    // On failure an error is raised and the material is left out of the result;
                    // the loop goes on with the next material.
                    if (!GetCandidateList(cutMachine, material, out res))
                        RaiseSolrozoCAMError(bx.yx(19216) + material.MaterialCode + bx.yx(18860) + material.WsName + bx.yx(19124));
                    else
                    {
                        // The dictionary is created on the first success only, so the method
                        // returns null when no material yields a candidate list.
                        if (result == null)
                            result = new Dictionary<MaterialData, List<Tuple<int, string>>>();
                        // A material that appears twice keeps the candidate list from its first
                        // occurrence.
                        if (!result.ContainsKey(material))
                            result.Add(material, res);
                    }
                }
            }
            return result;
        }
        #endregion

        #region RestoreToCutNesting
        public void RestoreToCutNesting(Wpm.Implement.Manager.IContext contextSolrozoCam, string nestingName)
        {
            // Looks up nestings named nestingName in "CutTubeNesting". When none are found, no
            // transaction is created and nothing is saved.
            IEnumerable<IEntity> nestingTubeList = GetNestSetTubeList("CutTubeNesting", nestingName);
            if (nestingTubeList != null && Enumerable.Count<IEntity>(nestingTubeList) > 0)
            {
                IActcutWorkshopTubeManager tubeManagerWorkshop = ActcutWorkshopTubeManager.Create();
                // The transaction comes from the wrapper's own context and is shared by every
                // restore call. It is saved once, after the last tube.
                ITransaction cutTransaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                IErrorMessageList errorMessage = null;
                // errorMessage is passed by ref to every call, so each restore sees whatever the
                // earlier ones left in it.
                foreach (var item in nestingTubeList)
                    tubeManagerWorkshop.RestoreToCutNestingTube(cutTransaction, item, RestoreNestingTubeStep.Tube, null, ref errorMessage);
                cutTransaction.Save();
            }
        }
        #endregion
    }
}
