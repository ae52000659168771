/*
 * Builds a tube nesting from a material data set. It checks the parts and stock, exports the parts
 * to the CAM context, and finds the cutting machine, the cutting condition, the quality and one
 * reference. It then fills a batch order, runs the nesting synchronously out of process, and
 * imports and exports the resulting tubes to return them as plate nestings. Errors go through
 * RaiseSolrozoCAMError and progress through RaiseSolrozoMessageEvent, and each blocking failure
 * ends the method with null instead of an exception. The other members create custom fields on two
 * targets, delete bars and 3D parts item by item, and look up a reference tube by a numeric part
 * name and an optional machine id, which Delete3DPartList also uses.
 */
using Actcut.ActcutModelManager;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Each step feeds the next. The exported entity list becomes the batch content, and the
        /// machine entity and condition go both to the order and to every added part, so the steps
        /// cannot be reordered.
        /// </summary>
        public List<Jalvavel.Solrozo.Base.Model.PlateNesting> CreateNestingTubeBatchOrder(Jalvavel.Solrozo.Base.Model.MaterialData materialData)
        {
            // Both the part check and the stock check run before anything is exported, so an empty
            // set returns null without touching the context.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                base.RaiseSolrozoCAMError(string.Concat(
                    ValvoNia.Base.Traduction.TradWord("7dc8487c-2a79-4353-8dfa-0ae5e9b5b5cf"),
                    ":",
                    ValvoNia.Base.Traduction.TradWord("7468b00a-8863-4d18-ab83-c86bc5854bce")));
                return null;
            }
            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                base.RaiseSolrozoCAMError(string.Concat(
                    ValvoNia.Base.Traduction.TradWord("7dc8487c-2a79-4353-8dfa-0ae5e9b5b5cf"),
                    ":",
                    ValvoNia.Base.Traduction.TradWord("94f29f4e-9c11-4742-8747-c93c4ab11217")));
                return null;
            }
            base.RaiseSolrozoMessageEvent(string.Concat(
                ValvoNia.Base.Traduction.TradWord("f111c99e-9679-43d2-af7f-99d9b7f33d62"),
                ":",
                ValvoNia.Base.Traduction.TradWord("cd0435bd-ba58-4748-8ed7-fb27a9271a2a")));
            IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
            List<IEntity> list;
            // Fills list with the entities that are later added to the order one by one. An empty
            // list is not rejected here and simply produces an order with no added parts.
            ExportAndCreateSolrozoCamFiles(context, materialData, out list);
            SolrozoCamCuttingMachine solrozoCamCuttingMachine;
            ICut3DMachine cut3DMachine;
            // Because the call is negated, the method goes on only when IsCutMachineExcluded
            // returns true. The call also supplies the cutting machine wrapper and the 3D machine
            // used below.
            if (!IsCutMachineExcluded(materialData.WsName, out solrozoCamCuttingMachine, out cut3DMachine))
            {
                base.RaiseSolrozoCAMError("Impossible de trouver le poste " + materialData.WsName + " sur la machine.");
                return null;
            }
            IEntity entity;
            // entity is the machine entity that is handed to NestingTubeBatchOrder.Create and to
            // every AddBatchToProduceReference call.
            if (!CheckCutMachine(context, solrozoCamCuttingMachine, out entity))
            {
                base.RaiseSolrozoCAMError("Impossible de trouver la référence " + solrozoCamCuttingMachine.DefaultValue + " sur la machine.");
                return null;
            }
            IEntity entity2 = null;
            // An amperage of -1 skips the specific laser condition lookup. If that lookup is
            // skipped or returns null, the default condition is tried, and the method stops only
            // when both give nothing.
            if (materialData.Amperage != -1)
            {
                entity2 = GetLaserCondition(cut3DMachine, materialData);
            }
            if (entity2 == null && !GetDefaultCondition(cut3DMachine, materialData, out entity2))
            {
                base.RaiseSolrozoCAMError(string.Concat(new string[]
                {
                    "ad72904b-b763-4445-8342-c7c33149032b",
                    materialData.MaterialCode,
                    "045035c4-fd6d-4ee4-b335-2b81a0b4ab96",
                    materialData.WsName,
                    " sur la machine."
                }));
                return null;
            }
            // A null quality stops the method before any order is created.
            IEntity entity3 = new SolrozoCamMaterialManager(this.SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);
            if (entity3 == null)
            {
                base.RaiseSolrozoCAMError("Impossible de trouver la qualité " + materialData.MaterialCode + " !");
                return null;
            }
            // Only the first part with a non-empty Guid decides the reference for the whole order,
            // and its Guid must parse as a long. For example, "1042" passes, while "abc" or no
            // such part raises the error.
            Jalvavel.Solrozo.Base.Model.NestPart nestPart = materialData.NestParts.Where(np => !string.IsNullOrEmpty(np.Guid)).FirstOrDefault();
            long num;
            if (!long.TryParse((nestPart != null) ? nestPart.Guid : null, out num))
            {
                base.RaiseSolrozoCAMError(string.Concat(
                    "Aucune pièce valide pour la matière ",
                    materialData.MaterialCode,
                    "045035c4-fd6d-4ee4-b335-2b81a0b4ab96",
                    materialData.WsName));
                return null;
            }
            // The parsed id is read as a to-produce reference, and its _REFERENCE field then gives
            // the reference the order is built from.
            IEntity entity4 = context.EntityManager.GetEntity(num, "_TO_PRODUCE_REFERENCE");
            if (entity4 == null)
            {
                base.RaiseSolrozoCAMError(string.Format("Pièce {0} introuvable pour le poste {1}", num, materialData.WsName));
                return null;
            }
            IEntity entity5 = entity4.GetFieldValueAsEntity("_REFERENCE");
            if (entity5 == null)
            {
                base.RaiseSolrozoCAMError("Aucune référence trouvée pour le poste " + materialData.WsName + " sur la machine.");
                return null;
            }
            INestingTubeBatchOrder nestingTubeBatchOrder = NestingTubeBatchOrder.Create(context, Actcut.ActcutModelHelper.CamObjectType.Standard, entity3, entity, entity2, entity5);
            if (nestingTubeBatchOrder == null)
            {
                base.RaiseSolrozoCAMError("Impossible de créer l'ordre de fabrication pour le poste " + materialData.WsName);
                return null;
            }
            // index counts from 1 for progress messages, so the third of five parts reports "3/5".
            // It advances whether or not the add succeeded, so a part that is not added never
            // stops the loop.
            int index = 1;
            base.RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("Ajout des pièces à l'ordre de fabrication") ?? "");
            foreach (IEntity material in list)
            {
                if (nestingTubeBatchOrder.AddBatchToProduceReference(material, entity, entity2) != null)
                {
                    base.RaiseSolrozoMessageEvent(string.Format("{0}/{1} : {2}", index, list.Count, material.DefaultValue));
                }
                else
                {
                    base.RaiseSolrozoMessageEvent(string.Format("{0}/{1} : {2}", index, list.Count, ValvoNia.Base.Traduction.TradWord("Pièce non ajoutée")));
                }
                index++;
            }
            // InitReference runs after all parts are added and before bars are created, so
            // CreateBarTubes receives the filled and initialised order.
            nestingTubeBatchOrder.InitReference();
            if (!CreateBarTubes(context, materialData, nestingTubeBatchOrder))
            {
                base.RaiseSolrozoCAMError("Impossible d'initialiser les références pour le poste " + materialData.WsName);
                return null;
            }
            base.RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("Lancement de l'imbrication") ?? "");
            INestingTubeBatchSetting nestingTubeBatchSetting = NestingTubeBatchSetting.Create();
            // Stopping at the Nesting step with printing turned off limits the run to computing
            // the nesting, with no workshop documents.
            nestingTubeBatchSetting.StepStop = BatchStep.Nesting;
            nestingTubeBatchSetting.WorkshopDocumentPrint = false;
            nestingTubeBatchSetting.UseDefaultPrinter = false;
            INestingTubeBatchRunnerData nestingTubeBatchRunnerData = NestingTubeBatchRunnerData.Create(
                Actcut.ActcutModelHelper.CamObjectType.Standard,
                new List<INestingTubeBatchOrder> { nestingTubeBatchOrder },
                nestingTubeBatchSetting);
            IList<IEntity> list3 = null;
            IErrorMessageList errorMessageList = null;
            // Runs with no task and no progress worker. list3 receives the resulting nesting
            // entities and errorMessageList the run errors, and both stay null if the runner sets
            // nothing.
            NestingTubeBatchRunner.Create(context, Actcut.ActcutModelHelper.CamObjectType.Standard, nestingTubeBatchRunnerData, "", (ProgressWorkerMessage)null)
                .ExecuteOutProcessSynchrone((ITask)null, ref list3, ref errorMessageList);
            // Run errors are joined one per line and reported, but the method carries on, so any
            // results are still imported.
            if (errorMessageList != null && errorMessageList.Count > 0)
            {
                string errors = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                base.RaiseSolrozoCAMError(errors);
            }
            string rootName = materialData.GetRootName();
            // The temp folder is named after the material data root name. It is created when
            // missing; otherwise only its top-level files are deleted, which keeps files from an
            // earlier run out of this import.
            string solrozoTempCompanyBatchDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), rootName);
            if (!Directory.Exists(solrozoTempCompanyBatchDir))
            {
                Directory.CreateDirectory(solrozoTempCompanyBatchDir);
            }
            else
            {
                FileInfo[] files = new DirectoryInfo(solrozoTempCompanyBatchDir).GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }
            List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> list5 = null;
            if (list3 != null && list3.Count > 0)
            {
                base.RaiseSolrozoMessageEvent(string.Format("7209b244-7fb1-490d-a281-9b875948f61f", list3.Count));
                // Numbering continues after the existing plate nestings. With existing indexes 1,
                // 4 and 2 the start is 5, and with none it is 1.
                int num2 = 1;
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    num2 += materialData.PlateNestings.Max(pn => pn.Index);
                }
                List<string> list6;
                // list6 collects import messages, which are reported as one joined error without
                // stopping the method.
                list5 = ImportNestingTubesFromProdDataPackage(context, rootName, num2, list3, out list6);
                if (list6 != null && list6.Count > 0)
                {
                    string message = string.Join(Environment.NewLine, list6);
                    base.RaiseSolrozoCAMError(message);
                }
            }
            else
            {
                // With no nesting result, list5 stays null and is passed as null to
                // GetPlateNestings.
                base.RaiseSolrozoMessageEvent("Aucun poste de découpe défini !");
            }
            base.RaiseSolrozoMessageEvent(string.Concat(
                ValvoNia.Base.Traduction.TradWord("dd28e09d-67b8-4d9a-ac5e-f992d3c55924"),
                ":",
                ValvoNia.Base.Traduction.TradWord("cd0435bd-ba58-4748-8ed7-fb27a9271a2a")));
            // ExportTubeData runs even when list3 is null or empty. Its reference code map and the
            // imported tubes are what GetPlateNestings builds the returned list from.
            Dictionary<string, string> refCodeList = ExportTubeData(context, rootName, list3, materialData.KeepSolrozoProgramName);
            return GetPlateNestings(materialData, list5, false, refCodeList);
        }

        /// <summary>
        /// Creates the custom fields on two targets. Failure on the first stops and returns false;
        /// otherwise the result for the second is returned.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = this.SolrozoCamContext.Context;
            // The same field list and the same fixError flag are applied to both targets.
            List<ISolrozoCamCustomField> customFieldList = GetCustomFields();
            if (!base.CreateCustomFields(context, "f34f7498-8b12-4151-94e3-beb05f2ad862", customFieldList, fixError))
            {
                return false;
            }
            return base.CreateCustomFields(context, "2a4fd4a4-8b44-409e-a102-da4bb5bc495b", customFieldList, fixError);
        }

        /// <summary>
        /// Returns false for a null or empty list, whereas Delete3DPartList returns true in that
        /// case. Otherwise the result is true only if every DeleteCurrentNestingTube call returned
        /// true.
        /// </summary>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            if (removedBarList == null || removedBarList.Count == 0)
            {
                return false;
            }
            bool result = true;
            foreach (string input in removedBarList)
            {
                // &= on bools evaluates both sides, so every bar is still processed after a failed
                // deletion.
                result &= this.DeleteCurrentNestingTube(input, deleteAllItems);
            }
            return result;
        }

        /// <summary>
        /// Each part id is turned into a string and passed to FindReferenceTube with no machine
        /// filter. One transaction is shared by all parts and saved after each deletion.
        /// </summary>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            bool result = true;
            if (removedPartList == null || removedPartList.Count == 0)
            {
                return result;
            }
            Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction();
            using (List<int>.Enumerator enumerator = removedPartList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int num = enumerator.Current;
                    Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity = this.FindReferenceTube(num.ToString(), -1L);
                    // A part that is not found, or whose wrapper holds no entity, is skipped
                    // without changing the result.
                    if (entity != null)
                    {
                        if (entity.InternalEntity != null)
                        {
                            Wpm.Implement.Manager.IEntity entity2 = SolrozoCamHelper.ToEntity(entity);
                            if (entity2 != null)
                            {
                                ReferenceTubeHelper.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(entity));
                                try
                                {
                                    // If a save fails, the pending deletions and modifications are
                                    // reset, so the shared transaction does not carry them into
                                    // the next part's save. The result becomes false, but the loop
                                    // continues.
                                    transaction.Save();
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex, string.Format("6ed23e14-7e39-4ed3-9982-180df90dcea4", entity2.Id32), "", false);
                                    result = false;
                                    transaction.ResetDeletedEntity();
                                    transaction.ResetModifiedEntity();
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when partName is not an integer or when an exception is caught. Otherwise
        /// it returns a new Entity wrapper, which holds null when no tube nesting matches.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1L)
        {
            int toId;
            if (int.TryParse(partName, out toId))
            {
                IContext solrozoContext = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
                try
                {
                    Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity result;
                    List<int> machineIdList = new List<int>();
                    // With a machine id, machineIdList gathers the 32-bit ids of the 3D cell
                    // entities whose Id equals it, and -1 means no machine filter.
                    if (cutMachineId != -1L)
                    {
                        IEnumerable<Wpm.Implement.Manager.IEntity> cut3DCellEntityList = MachineManager.GetCut3DCellEntityList(solrozoContext);
                        if (cut3DCellEntityList != null && global::System.Linq.Enumerable.Count<Wpm.Implement.Manager.IEntity>(cut3DCellEntityList) > 0)
                        {
                            using (IEnumerator<Wpm.Implement.Manager.IEntity> enumerator = (from c in cut3DCellEntityList
                                                                                            where c.Id == cutMachineId
                                                                                            select c).GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    Wpm.Implement.Manager.IEntity entity = enumerator.Current;
                                    machineIdList.Add(entity.Id32);
                                }
                            }
                        }
                    }
                    // Queries tube nesting entities whose ToId field equals the parsed part id.
                    IEntityList entityList = solrozoContext.EntityManager.GetEntityList(KindOfTubeNesting.Name, SolidIdentifierManager.Solid2DModel.Fields.ToId, ConditionOperator.EQUAL, toId);
                    Wpm.Implement.Manager.IEntity entity2 = null;
                    if (entityList != null)
                    {
                        entityList.Fill(false);
                        // When the machine filter produced ids, the first entity whose MACHINE_ID
                        // is among them is chosen, or none if no entity matches. When the filter
                        // is empty, even because the given machine id matched no cell, the first
                        // entity of the list is taken.
                        if (entityList != null && machineIdList.Count > 0)
                        {
                            entity2 = null;
                            foreach (Wpm.Implement.Manager.IEntity entity3 in entityList)
                            {
                                int fieldValueAsInt = entity3.GetFieldValueAsInt("MACHINE_ID");
                                if (machineIdList.Contains(fieldValueAsInt))
                                {
                                    entity2 = entity3;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            entity2 = ((entityList != null) ? global::System.Linq.Enumerable.FirstOrDefault<Wpm.Implement.Manager.IEntity>(entityList) : null);
                        }
                    }
                    result = new Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity(entity2);
                    return result;
                }
                catch (Exception ex)
                {
                    // A failure is both logged and raised as an error with its message appended to
                    // the default error text, and the caller gets null.
                    Log.WriteLog(ex, "9ece56ff-ac4b-4c1e-a908-cc1031060518", "", false);
                    base.RaiseSolrozoCAMError(Global_SolrozoCamConstants.DefaultErrorMsg + ex.Message);
                    return null;
                }
            }
            return null;
        }
    }
}
