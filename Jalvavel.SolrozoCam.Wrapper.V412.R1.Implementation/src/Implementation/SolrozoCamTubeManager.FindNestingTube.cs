/*
 * Finds, reads, exports and restores tube nestings in the CAM context, and reads laser condition
 * lists for materials by the machine of each workshop. Each public method gets its context from
 * SolrozoCamContext.Context through SolrozoCamHelper.ToContext. ReadNestingTube does the most: for
 * each plate nesting it gathers entities through GetNestedTubeEntities, which fills a shared
 * engine reference. It then wraps the engine's tubes, processes their root files and exports, then
 * merges the export results into the returned PlateNesting list. Problems go out through
 * RaiseSolrozoCAMError and progress through RaiseSolrozoMessageEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using SolrozoCAMConstants = Actcut.SolrozoCAMConstants.SolrozoCAMConstants;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using ISolrozoCamEntityList = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList;
using ISolrozoCamNestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using EntityList = Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.EntityList;
using NestingTube = Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.NestingTube;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{

    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {

        #region ISolrozoCamTubeManager Membres

        /// <summary>
        /// Retourne la list des Nestings Tube (blister) en fonction d'un nom de tube.
        /// </summary>
        /// <param name="tubeName">Nom du tube</param>
        /// <param name="cutMachineId">Id de la machine de découpe, -1 pour ne pas filtrer</param>
        /// <returns></returns>
        public ISolrozoCamEntityList FindNestingTube(string tubeName, long cutMachineId)
        {
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            List<int> cellIds = new List<int>();
            // A value of -1 disables machine filtering: the removal pass below is skipped and every
            // matching nesting tube is returned.
            if (cutMachineId != -1L)
            {
                var cut3DCellList = MachineManager.GetCut3DCellEntityList(context);
                if (cut3DCellList != null && cut3DCellList.Count() > 0)
                {
                    // Each cell whose machine field equals cutMachineId adds its 32-bit id; the
                    // nesting entities' cell field is checked against these ids below.
                    foreach (IEntity cut3DCell in cut3DCellList.Where(cell => cell.GetFieldValueAsInt(SolrozoCAMConstants.FIELD_CUT3DCELL_MACHINE) == cutMachineId))
                        cellIds.Add(cut3DCell.Id32);
                }
            }

            // The Contains operator matches name parts, so a tubeName of "T1" also returns
            // nestings named "T10".
            var nestingTubeEntityList = context.EntityManager.GetEntityList(SolrozoCAMConstants.FAMILY_3DCELLNESTINGTUBE, SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME, ConditionOperator.Contains, tubeName);
            nestingTubeEntityList.Fill(false);
            // Entities of the blisters family are queried on the same name field and appended into
            // the same list, so the machine filter below removes from both families alike.
            IEntityList nbOfPieces = context.EntityManager.GetEntityList(SolrozoCAMConstants.FAMILY_BLISTERS_OF_3DCELLNESTINGTUBE, SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME, ConditionOperator.Contains, tubeName);
            nbOfPieces.Fill(false);
            if (nbOfPieces != null && nbOfPieces.Count > 0)
            {
                foreach (IEntity piece in nbOfPieces)
                    ((IList)nestingTubeEntityList).Add(piece);
            }

            // If a machine id was given but no cell matches it, cellIds is empty and every nesting
            // is removed.
            if (cutMachineId != -1L && nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
            {
                // Removal is put off until the loop ends so the list is not changed while it is
                // being enumerated.
                List<IEntity> entitiesToRemove = new List<IEntity>();
                foreach (IEntity nestingTubeEntity in nestingTubeEntityList)
                {
                    // For example, if machine 5 owns cells 12 and 14, a nesting on cell 13 is
                    // removed and nestings on cells 12 or 14 are kept.
                    int cellId = nestingTubeEntity.GetFieldValueAsInt(SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_CUT3DCELL);
                    if (!cellIds.Contains(cellId))
                        entitiesToRemove.Add(nestingTubeEntity);
                }
                if (entitiesToRemove.Count > 0)
                    entitiesToRemove.ForEach(entity => ((IList)nestingTubeEntityList).Remove(entity));
            }

            // The wrapper is built on the filtered list, so the caller sees only the entities that
            // were kept.
            return new EntityList(nestingTubeEntityList);
        }

        /// <summary>
        /// Retourne la list des Nestings Tube (blister) en fonction de materialData et de context.
        /// </summary>
        /// <returns></returns>
        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {
            // An empty PlateNestings list reports a parameter error and returns null instead of an
            // empty list.
            if (materialData != null && materialData.PlateNestings.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("PARAMAETRE_INCORRECT") + SolrozoCAMConstants.VALUE_SPLIT + Traduction.TradWord("PLATE_NESTINGS_LIST_EMPTY"));
                return null;
            }
            RaiseSolrozoMessageEvent(Traduction.TradWord("RECUPERATION_DES_DONNEES") + SolrozoCAMConstants.VALUE_SPLIT + Traduction.TradWord("EXPORT_EN_COURS"));
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // The engine starts null and is passed by ref to GetNestedTubeEntities, which sets it;
            // its NestingTubeList is then read for each plate nesting.
            INestingTubeEngine nestingWorkshopTube = null;
            List<ISolrozoCamNestingTube> nestingTubeList = null;
            // This list is never cleared inside the loop, so entities found for earlier plate
            // nestings are still counted and exported with later ones.
            List<IEntity> nestingTubeEntityList = new List<IEntity>();
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (PlateNesting plateNesting in materialData.PlateNestings)
            {
                List<IEntity> previousNestingTube = GetNestedTubeEntities(ref nestingWorkshopTube, plateNesting.Name);
                if (previousNestingTube != null && previousNestingTube.Count > 0)
                    nestingTubeEntityList.AddRange(previousNestingTube);

                // The part of the name from the first SPLIT_PARTS_CHAR onwards is dropped, so
                // split parts of one nesting share a single file name.
                string fileName = plateNesting.Name;
                if (fileName.Contains(SolrozoCAMConstants.SPLIT_PARTS_CHAR))
                    fileName = fileName.Substring(0, fileName.IndexOf(SolrozoCAMConstants.SPLIT_PARTS_CHAR));

                if (nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
                {
                    RaiseSolrozoMessageEvent(string.Format(Traduction.TradWord("BACKUP_BLISTERS_NOMBRE"), nestingTubeEntityList.Count));
                    List<INestingTube> engineNestingTubeList = nestingWorkshopTube.NestingTubeList.ToList();
                    if (engineNestingTubeList != null && engineNestingTubeList.Any())
                    {
                        if (nestingTubeList == null)
                            nestingTubeList = new List<ISolrozoCamNestingTube>();
                        // Only the first engine tube of each plate nesting is passed to
                        // ProcessTufRootFilesOfNestingTubeEntity with first set to true.
                        bool first = true;
                        foreach (var nestingTube in engineNestingTubeList)
                        {
                            nestingTubeList.Add(new NestingTube(nestingTube));
                            ProcessTufRootFilesOfNestingTubeEntity(context, fileName, nestingTube, first);
                            first = false;
                        }
                    }
                }
                else
                    RaiseSolrozoMessageEvent(Traduction.TradWord("BACKUP_BLISTERS_NULL"));

                RaiseSolrozoMessageEvent(Traduction.TradWord("EXPORT") + SolrozoCAMConstants.VALUE_SPLIT + Traduction.TradWord("EXPORT_EN_COURS"));
                // The export gets the accumulated entity list and keeps or replaces program names
                // as KeepSolrozoProgramName asks.
                var tempResult = ExportTubeData(context, fileName, nestingTubeEntityList, materialData.KeepSolrozoProgramName);
                if (tempResult != null)
                {
                    foreach (var keyValuePair in tempResult)
                    {
                        // When the same key comes from several exports, the first value is kept
                        // and later ones are ignored.
                        if (!result.ContainsKey(keyValuePair.Key))
                            result.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
            // nestingTubeList is still null here if no plate nesting produced engine tubes.
            return GetPlateNestings(materialData, nestingTubeList, true, result);
        }

        /// <summary>
        /// Lecture de l'ampérage des matières pour la machine de chaque atelier.
        /// </summary>
        /// <param name="materialDataList">Liste des matières</param>
        /// <returns></returns>
        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
        {
            // workshopId caches the last workshop that resolved, so a machine lookup runs only
            // when WsId changes from one entry to the next. With WsIds 3, 3, 7 there are two
            // lookups; with 3, 7, 3 there are three.
            var workshopId = -1;
            ICut3DMachine cutmachine = null;
            Dictionary<MaterialData, List<Tuple<int, string>>> result = null;
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            foreach (var materialData in materialDataList)
            {
                SolrozoCamCuttingMachine cuttingMachine;
                if (workshopId == -1 || materialData.WsId != workshopId)
                {
                    // On a failed lookup workshopId is reset, so the next entry looks up its machine
                    // again.
                    if (!IsCutMachineExcluded(materialData.WsName, out cuttingMachine, out cutmachine))
                    {
                        RaiseSolrozoCAMError(Traduction.TradWord("DERATIER") + materialData.WsName + " " + Traduction.TradWord("NOT_FOUND"));
                        workshopId = -1;
                        continue;
                    }
                    workshopId = materialData.WsId;
                }

                // If the lookup succeeded but gave no machine, the entry is skipped without an
                // error.
                if (cutmachine == null) continue;

                // With an automatic material code and no code yet, the caller's MaterialData gets
                // the default of the machine's first quality set; if that default is empty, the
                // code stays empty.
                if (materialData.AutoMaterialCode)
                {
                    if (string.IsNullOrEmpty(materialData.MaterialCode))
                    {
                        var defaultMaterial = cutmachine?.QualitySetEntityList?.FirstOrDefault()?.DefaultValue;
                        if (!string.IsNullOrEmpty(defaultMaterial))
                        {
                            materialData.MaterialCode = defaultMaterial;
                        }
                    }
                }

                // If no laser conditions are found, the entry is reported and left out of the
                // result.
                if (!GetLaserConditionList(cutmachine, materialData, out var materialList))
                {
                    RaiseSolrozoCAMError(Traduction.TradWord("MATERIEL") + materialData.MaterialCode + " " + Traduction.TradWord("NOT_FOUND_IN") + " " + materialData.WsName + " !");
                    continue;
                }

                // The dictionary is created on the first success only, so an empty input or all
                // failing entries return null.
                if (result == null)
                    result = new Dictionary<MaterialData, List<Tuple<int, string>>>();
                // If a MaterialData comes up twice, its first condition list is kept.
                if (!result.ContainsKey(materialData))
                    result.Add(materialData, materialList);
            }

            return result;
        }

        /// <summary>
        /// Methode permettant de restaurer les Nesting de tube si l'utilisateur ferme SolrozoCam sans ré-importer dans WPM les Nestings Tube
        /// </summary>
        /// <param name="contextSolrozoCam"></param>
        /// <param name="nestingName"></param>
        public void RestoreToCutNesting(IContext contextSolrozoCam, string nestingName)
        {
            // The exported entities are looked up by the name of the given context and by the
            // nesting name.
            var entityTubeExportList = GetNestTubeEntityList(contextSolrozoCam.Name, nestingName);

            if (entityTubeExportList != null && entityTubeExportList.Count() > 0)
            {
                var workshopTubeManager = ActcutWorkshopTubeManager.Create();

                // The transaction is opened on the shared wrapper context, not on
                // contextSolrozoCam, which is only used for its name.
                ITransaction cursor = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();

                // warnings is passed by ref to each restore call, so the calls share it.
                IErrorMessageList warnings = null;

                foreach (IEntity entityTubeExport in entityTubeExportList)
                {
                    workshopTubeManager.RestoreToCutNestingTube(cursor, entityTubeExport, RestoreNestingTubeStep.Save, null, ref warnings);
                }

                // A single Save after the loop commits all restored nestings together.
                cursor.Save();
            }
        }
        #endregion
    }

}
