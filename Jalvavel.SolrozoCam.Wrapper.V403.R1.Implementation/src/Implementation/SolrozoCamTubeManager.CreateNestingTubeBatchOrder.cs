/*
 * Builds a tube nesting batch from material data and runs the nesting, and also provides helpers
 * that check custom fields, delete bars and 3D tube references, and find a tube reference by part
 * number. CreateNestingTubeBatchOrder works in a fixed order. It checks the input, prepares the
 * custom fields and the references to produce, and resolves the machine, the saw cell, the cutting
 * condition, the material quality and the tube cutting setup. It then creates the batch order,
 * fills it with references and bar orders, and runs the nesting synchronously. Last, it clears a
 * temp folder, builds the nesting tube list, saves the model and converts the results. Each
 * failure is reported through RaiseSolrozoCAMError, and the method then returns null or false.
 */
using Actcut.ActcutModelHelper;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using Directory = System.IO.Directory;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Any failure while preparing the batch raises an error and returns null. Once the nesting
        /// has run, errors from the runner and from the tube list are raised, but the method still
        /// saves the model and returns the populated nestings.
        /// </summary>
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            // Both parts and stock plates must be present before anything is created in the
            // context.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_CreateNestingBatch_Error")}:{Traduction.TradWord("Gallelia_Solrozo_CreateNestingBatch_NoParts")}");
                return null;
            }

            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_CreateNestingBatch_Error")}:{Traduction.TradWord("Gallelia_Solrozo_CreateNestingBatch_NoStocks")}");
                return null;
            }

            RaiseSolrozoMessageEvent($"{Traduction.TradWord("Gallelia_Solrozo_CreateNestingBatch")}:{Traduction.TradWord("Gallelia_Solrozo_Batch_CheckData")}");
            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // Both field files are created from the same definitions with fixError set to false,
            // and their results are ignored here.
            CreateCustomFields(SolrozoCamContext.Context, TRADUCTION_NESTING_TUBE_FIELDS_FILENAME, GetCamCustomField(), false);
            CreateCustomFields(SolrozoCamContext.Context, TRADUCTION_STOCK_FIELDS_FILENAME, GetCamCustomField(), false);
            // The references to produce are created before the machine and material lookups, so
            // they already exist in the context if a later check returns null.
            CreateToProduceReferences(context, materialData, out List<IEntity> batchToProduceReferenceList);
            if (!GetMachine(materialData.WsName, out SolrozoCamCuttingMachine cutMachine, out ICut3DMachine cut3dMachine))
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_Err_TubeIdNotFound")}{materialData.WsName}");
                return null;
            }

            if (!GetSawCondition(context, cutMachine, out IEntity cell))
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_CutCell_NotFound")}{cutMachine.DefaultValue}");
                return null;
            }

            IEntity pathEntity = null;
            // An Amperage of -1 skips the candidate lookup. For example, with Amperage 200,
            // GetCandidate is tried first; if it returns null, the next condition falls back to
            // GetMaterialCondition.
            if (materialData.Amperage != -1)
            {
                pathEntity = GetCandidate(cut3dMachine, materialData);
            }

            if (pathEntity == null && !GetMaterialCondition(cut3dMachine, materialData, out pathEntity))
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_NestingRunner_JobOrder_Error")}{materialData.MaterialCode}{Traduction.TradWord("Gallelia_Solrozo_NestingRunner_For")}{materialData.WsName}");
                return null;
            }

            IEntity quality = new SolrozoCamMaterialManager(SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);
            if (quality == null)
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_NestingRunner_Material_Solrozo_Error")}{materialData.MaterialCode}{Traduction.TradWord("Gallelia_Solrozo_NestingRunner_NotFound")}");
                return null;
            }

            // Only the first part with a non-empty Guid matters. Its Guid must parse as a long and
            // is used as the id of a tube cutting setup entity. If no part has a Guid, id is null,
            // TryParse fails and the error is raised.
            NestPart indexRef = materialData.NestParts.Where(np => !string.IsNullOrEmpty(np.Guid)).FirstOrDefault();
            string id = indexRef?.Guid;
            if (!long.TryParse(id, out long idLong))
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_1DOrder_Code_Error")}{materialData.MaterialCode}{Traduction.TradWord("Gallelia_Solrozo_1DOrder_UCId_Error")}{materialData.WsName}");
                return null;
            }

            IEntity cuttingSetup = context.EntityManager.GetEntity(idLong, Defines.ENTITY_BDCM_TUBECUTTINGSETUP_NAME);
            if (cuttingSetup == null)
            {
                RaiseSolrozoCAMError(string.Format(Traduction.TradWord("Gallelia_Solrozo_1DOrder_UCId_not_Solrozo"), idLong, materialData.WsName));
                return null;
            }

            // The cutting setup must carry a definition entity, which is passed to the batch order
            // together with the quality, the cell and the path entity.
            IEntity quickDef = cuttingSetup.GetFieldValueAsEntity(TUBE_CUTTING_INFO_DEF_FIELD);
            if (quickDef == null)
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_1DOrder_UCId_def_not_Solrozo")}{materialData.WsName}{Traduction.TradWord("Gallelia_Solrozo_NestingRunner_NotFound")}");
                return null;
            }

            INestingTubeBatchOrder batchOrder = NestingTubeBatchOrder.Create(context, CamObjectType.BD32_EXETASK, quality, cell, pathEntity, quickDef);
            if (batchOrder == null)
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_CreateNestingBatch_Batch_Error")}{materialData.WsName}");
                return null;
            }

            // The counter gives 1-based progress. The same message key is used for success and
            // failure; only the third argument changes. For example, with 3 stocks where the
            // second add returns null, the message is formatted with 2, 3 and the copy-error text.
            int counter = 1;
            RaiseSolrozoMessageEvent(Traduction.TradWord("Gallelia_Solrozo_StockCopy_Start") ?? "");
            foreach (IEntity entityStock in batchToProduceReferenceList)
            {
                IEntity batchToProduceReference = batchOrder.AddBatchToProduceReference(entityStock, cell, pathEntity);
                if (batchToProduceReference != null)
                {
                    RaiseSolrozoMessageEvent($"{String.Format(Traduction.TradWord("Gallelia_Solrozo_StockCopy_X_Y_AllCopySucceds"), counter, batchToProduceReferenceList.Count, entityStock.DefaultValue)}");
                }
                else
                {
                    RaiseSolrozoMessageEvent($"{String.Format(Traduction.TradWord("Gallelia_Solrozo_StockCopy_X_Y_AllCopySucceds"), counter, batchToProduceReferenceList.Count, Traduction.TradWord("Gallelia_Solrozo_Copy_Error"))}");
                }

                counter++;
            }

            // InitReference runs after every reference has been added and before the bar orders
            // are created from the material data.
            batchOrder.InitReference();
            if (!CreateTubeBarOrder(context, materialData, batchOrder))
            {
                RaiseSolrozoCAMError($"{Traduction.TradWord("Gallelia_Solrozo_StockSplit_Error")}{materialData.WsName}");
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Gallelia_Solrozo_ExecuteNesting") ?? "");
            // The run stops at the Nesting step, with printing, job order generation and workshop
            // documents all turned off.
            INestingTubeBatchSetting configNestingTubeExecution = NestingTubeBatchSetting.Create();
            configNestingTubeExecution.StepStop = Actcut.CommonModelManager.BatchStep.Nesting;
            configNestingTubeExecution.UseDefaultPrinter = false;
            configNestingTubeExecution.GenerateJobOrder = false;
            configNestingTubeExecution.WorkshopDocumentPrint = false;
            // The runner receives a list that holds only this batch order.
            INestingTubeBatchRunnerData runnerData = NestingTubeBatchRunnerData.Create(CamObjectType.BD32_EXETASK, new List<INestingTubeBatchOrder> { batchOrder }, configNestingTubeExecution);
            NestingTubeBatchRunner nestingTubeBatchRunner = NestingTubeBatchRunner.Create(context, CamObjectType.BD32_EXETASK, runnerData, "", null);
            IList<IEntity> planningTubeReferenceList = null;
            IErrorMessageList errorCodeList = null;
            // Both output lists start as null and are filled by reference, so either one may still
            // be null afterwards.
            nestingTubeBatchRunner.ExecuteOutProcessSynchrone(null, ref planningTubeReferenceList, ref errorCodeList);
            // Runner errors are joined line by line and raised, but execution goes on and any
            // results are still processed.
            if (errorCodeList != null && errorCodeList.Count > 0)
            {
                string error = string.Join(Environment.NewLine, errorCodeList.Select(item => item.Message));
                RaiseSolrozoCAMError(error);
            }

            string rootName = materialData.GetRootName();
            // A working folder is kept per root name. If it already exists, its top-level files
            // are deleted, because GetFiles does not return files in subfolders, so results from a
            // previous run are not mixed in.
            string rootDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), rootName);
            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }
            else
            {
                DirectoryInfo directory = new DirectoryInfo(rootDir);
                FileInfo[] files = directory.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }

            List<INestingTube> nestingTubeList = null;
            if (planningTubeReferenceList != null && planningTubeReferenceList.Count > 0)
            {
                RaiseSolrozoMessageEvent(String.Format(Traduction.TradWord("Gallelia_Solrozo_AddReferenceForAllPartToProduce"), planningTubeReferenceList.Count));
                counter = 1;
                // Numbering continues after the existing nestings. For example, with PlateNesting
                // indexes 1, 4 and 2, the counter becomes 1 + 4 = 5. With no existing nestings it
                // stays 1.
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    counter += materialData.PlateNestings.Max(pn => pn.Index);
                }

                nestingTubeList = CreateNestingTubeList(context, rootName, counter, planningTubeReferenceList, out List<string> listErrorMessage);
                if (listErrorMessage != null && listErrorMessage.Count > 0)
                {
                    string errorMessage = String.Join(Environment.NewLine, listErrorMessage);
                    RaiseSolrozoCAMError(errorMessage);
                }
            }
            else
            {
                // With no planning result, nestingTubeList stays null and is passed that way to
                // PopulateNestings.
                RaiseSolrozoMessageEvent(Traduction.TradWord("Gallelia_Solrozo_ResultNoListOfSolidReference"));
            }

            RaiseSolrozoMessageEvent($"{Traduction.TradWord("Gallelia_Solrozo_Finished_Successfully")}:{Traduction.TradWord("Gallelia_Solrozo_Batch_CheckData")}");
            // SaveMaterialModel is called even when the planning list is null. Its dictionary goes
            // to PopulateNestings together with the nesting tube list.
            Dictionary<string, string> planningTubeReferenceXml = SaveMaterialModel(context, rootName, planningTubeReferenceList, materialData.KeepSolrozoProgramName);
            return PopulateNestings(materialData, nestingTubeList, isGetResult: false, planningTubeReferenceXml);
        }

        public bool CheckCustomFields(bool fixError)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = SolrozoCamContext.Context;
            List<ISolrozoCamCustomField> customFieldDef = GetCamCustomField();
            // The tube field file is updated only when the stock fields succeed. Both use the same
            // definitions, and the result of the second call is returned.
            if (CreateCustomFields(context, TRADUCTION_STOCK_FIELDS_FILENAME, customFieldDef, fixError))
            {
                return CreateCustomFields(context, TRADUCTION_NESTING_TUBE_FIELDS_FILENAME, customFieldDef, fixError);
            }

            return false;
        }

        /// <summary>
        /// A null or empty list returns false. Otherwise every id is attempted even after a
        /// failure, and the result is the AND of all the deletions.
        /// </summary>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            if (removedBarList == null || removedBarList.Count <= 0)
            {
                return false;
            }

            bool succes = true;
            foreach (string profilPartId in removedBarList)
            {
                succes &= DoDeleteNestingTube(profilPartId, deleteAllItems);
            }

            return succes;
        }

        /// <summary>
        /// Unlike DeleteBarList, a null or empty list returns true here.
        /// </summary>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            bool succes = true;
            if (removedPartList == null || removedPartList.Count <= 0)
            {
                return succes;
            }

            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // One transaction is shared by all the parts and is saved after each deletion, so each
            // part succeeds or fails on its own.
            Transaction transaction = (Transaction)context.CreateTransaction();
            foreach (int tube3dInfoId in removedPartList)
            {
                // The lookup runs without a machine id, so it takes the first tube 3D info whose
                // EXT_ID matches the number.
                Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity referenceTube = FindReferenceTube(tube3dInfoId.ToString());
                if (referenceTube != null)
                {
                    IEntity entity = SolrozoCamHelper.ToEntity(referenceTube);
                    // The wrapper can hold a null entity, which is why the converted entity is
                    // checked before the deletion.
                    if (entity != null)
                    {
                        ReferenceTubeHelper.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(referenceTube));
                        try
                        {
                            transaction.Save();
                        }
                        catch (Exception ex)
                        {
                            // On a failed save, the pending deletions and modifications are
                            // cleared from the shared transaction before the next part, and the
                            // overall result becomes false.
                            Log.WriteLog(ex, $"Delete {entity.Id32} deleteReferenceException");
                            transaction.ResetDeletedEntity();
                            transaction.ResetModifiedEntity();
                            succes = false;
                        }
                    }
                }
            }

            return succes;
        }

        /// <summary>
        /// Trouve la référence tube avec le nom de la pièce ( ou le numéro dans le cas de tubes)
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            // A part name that does not parse as an int returns null without any lookup. An
            // exception is logged and raised as an error, and null is returned.
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity IEntity_reference2D = null;
            if (int.TryParse(partName, out int partId))
            {
                IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                try
                {
                    List<int> assignedTube3dInfoIdList = new List<int>();
                    // With a machine id, the Id32 of every cut 3D cell whose MACHINE_ID matches is
                    // collected. These ids are later compared with the TUBEPIECE_EXTID field of
                    // each matching tube 3D info.
                    if (cutMachineId != -1)
                    {
                        // on recherche uniquement les parties attribuées à la machine en cours
                        IEnumerable<IEntity> cut3dCellEntityList = MachineManager.GetCut3DCellEntityList(context);
                        if (cut3dCellEntityList != null && cut3dCellEntityList.Count() > 0)
                        {
                            foreach (IEntity cut3dCellEntity in cut3dCellEntityList.Where((c) => c.GetFieldValueAsInt("MACHINE_ID") == cutMachineId))
                            {
                                assignedTube3dInfoIdList.Add(cut3dCellEntity.Id32);
                            }
                        }
                    }

                    IEntityList entityList = context.EntityManager.GetEntityList(Defines.ENTITY_TUBE3DINFO_NAME, "EXT_ID", ConditionOperator.Equal, partId);
                    IEntity referenceTube = null;
                    // If no cell matches the machine, or no machine id was given, the first entity
                    // with the EXT_ID is taken. For example, when a machine id matches no cell,
                    // the list stays empty and the filtered search is skipped.
                    if (assignedTube3dInfoIdList.Count > 0 && entityList != null)
                    {
                        //Recherche de la bonne correspondance l'extid de l'entité peut être en double si on travaille avec la projection et la pièce
                        entityList.Fill(false);
                        // The first entity whose TUBEPIECE_EXTID is among the collected cell ids
                        // wins. If none matches, referenceTube stays null and no fallback is used.
                        foreach (IEntity entity in entityList)
                        {
                            int refTube3dInfoId = entity.GetFieldValueAsInt(Defines.TGERBTUBEREFERENCE_FIELD_TUBEPIECE_EXTID);
                            if (assignedTube3dInfoIdList.Contains(refTube3dInfoId))
                            {
                                referenceTube = entity;
                                break;
                            }
                        }
                    }
                    else
                    {
                        entityList?.Fill(false);
                        referenceTube = (entityList != null) ? entityList.FirstOrDefault() : null;
                    }

                    // The wrapper is built even when referenceTube is null, so a non-null return
                    // value can still wrap a null entity.
                    IEntity_reference2D = new ImplementationSolrozoCam.Entity(referenceTube);
                }
                catch (Exception ex2)
                {
                    Log.WriteLog(ex2, "CALVIDEX_SolrozoCamWrapper21 doFindTubeReference");
                    RaiseSolrozoCAMError("Solrozo Cam 3D /FindTubeReference " + ex2.Message);
                }
            }
            return IEntity_reference2D;
        }
    }
}
