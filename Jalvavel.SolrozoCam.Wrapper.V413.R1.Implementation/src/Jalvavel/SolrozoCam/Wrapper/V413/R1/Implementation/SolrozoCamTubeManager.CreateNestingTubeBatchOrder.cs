/*
 * Builds a tube nesting batch order from a MaterialData request, runs it up to G-code generation
 * and returns the resulting nestings as PlateNesting objects for the automation side. The main
 * path runs in a fixed order, and each step needs the result of the one before: reference tubes,
 * then machine, cutting condition and quality, then nest filter and sheet definition, then batch
 * rows, then stock plates, runner and file export. Any missing precondition raises a SolrozoCAM
 * error and returns null. The same partial class also checks custom-field categories, removes bar
 * lists and reference tubes, and looks up a reference tube by its tube number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.TubeModelManagerUI;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Actcut.ResourceModel;
using Actcut.ResourceManager;
using Actcut.TubeResourceManager;
using Actcut.CommonModelManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using SolrozoCAMConstants = Actcut.SolrozoCAMConstants.SolrozoCAMConstants;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using IEntity = Wpm.Implement.Manager.IEntity;
using IContext = Wpm.Implement.Manager.IContext;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using Wpm.Schema.Kernel;
using Actcut.ActcutModelHelper;
using Wpm.Implement.ComponentEditor;
using Directory = System.IO.Directory;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;
using Entity = Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Entity;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Class use By several solrozo application
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Prépare toutes les données nécessaire à Actcut pour la fabrication du lot, crée les lignes de lots 
        /// et retourne la liste des nesting pour faire le lien avec les automates
        /// </summary>
        /// <param name="materialData"></param>
        /// <returns></returns>
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            // Both lists are checked before any entity is created, so an empty request leaves the
            // context untouched.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord("Missing_Element") + " : " + ValvoNia.Base.Traduction.TradWord("NestParts List is empty or null"));
                return null;
            }

            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord("Missing_Element") + " : " + ValvoNia.Base.Traduction.TradWord("StockPlates List is empty or null"));
                return null;
            }

            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("Start") + " : " + ValvoNia.Base.Traduction.TradWord("CreateNestingTubeBatchOrder"));

            // All entity work below uses this single context, including the batch, the runner and
            // the tube creation.
            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            List<IEntity> nestEntities;

            #region Nesting
            //Prepare nest entities
            CreateReferenceTubes(context, materialData, out nestEntities);
            #endregion
            #region Definition du stock sheet
            ICut3DMachine cutMachine;
            SolrozoCamCuttingMachine hpcMachine;
            // The workstation name gives both the wrapper machine and the cutting machine; the
            // wrapper is needed to find the machine entity and the cutting machine to find the
            // stock sheet condition.
            if (!ResolveCuttingMachine(materialData.WsName, out hpcMachine, out cutMachine))
            {
                RaiseSolrozoCAMError(Resources.SolrozoCamCannotFindTheMachine + " : " + materialData.WsName + " !");
                return null;
            }
            IEntity hpcMachineEntity; // la HPC associée à la cabine 
            if (!FindCuttingEntity(context, hpcMachine, out hpcMachineEntity))
            {
                RaiseSolrozoCAMError(Resources.UnableToFindOrCreateTheCuttingMachine + " : " + hpcMachine.DefaultValue + " !");
                return null;
            }

            //setting sheet
            IEntity stockSheet = null;
            // An amperage of -1 means none was requested, so the amperage lookup is skipped and
            // the default condition is used.
            if (materialData.Amperage != -1)
            {
                //Try to find stock sheet with the ampéare value
                stockSheet = FindConditionByAmperage(cutMachine, materialData);
            }
            // Also reached when an amperage was given but no matching condition exists, so the
            // default condition serves as the fallback in both cases.
            if (stockSheet == null)
            {
                //If the stock sheet is not found with the ampérage value, reset to default stock sheet
                if (!FindDefaultCondition(cutMachine, materialData, out stockSheet))
                {
                    RaiseSolrozoCAMError(Resources.UnableToFindStockSheet+" : " + materialData.MaterialCode + " in " + materialData.WsName + " !");
                    return null;
                }
            }
            #endregion
            #region Définition du matériau
            IEntity qualityKind = new SolrozoCamMaterialManager(SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);
            if (qualityKind == null)
            {
                RaiseSolrozoCAMError(Resources.UnableToFindTheMatiere + " : " + materialData.MaterialCode + " !");
                return null;
            }
            #endregion
            #region Création du lot
            string nestFilterGuid;
            // Only the first nest part with a non-empty Guid is used, and that Guid must be the
            // numeric id of a nest filter entity; for example Guid "1234" selects filter 1234,
            // while "abc" raises the missing nesting element error.
            var firstNest = materialData.NestParts.Where(np => !string.IsNullOrEmpty(np.Guid)).FirstOrDefault();
            if ((firstNest == null) || (!long.TryParse((nestFilterGuid = firstNest.Guid), out long nestId)))
            {
                RaiseSolrozoCAMError(Resources.MissingNestingElement + " : " + materialData.MaterialCode + " in " + materialData.WsName);
                return null;
            }
            long nestIdLocal = long.Parse(nestFilterGuid);

            // The entity is looked up by id and by nest filter entity type, so an id that belongs
            // to another kind of entity is reported as filter not found.
            IEntity nestFilter = context.EntityManager.GetEntity(nestIdLocal, Actcut.TubeResourceManager.NestFliterAttributes.EntityName);
            if (nestFilter == null)
            {
                RaiseSolrozoCAMError(string.Format(Resources.ErrorNestingFilterNotFound, nestIdLocal, materialData.WsName));
                return null;
            }
            // The batch takes its tube sheet definition from the job sheet definition field of the
            // nest filter.
            IEntity sheetDefinition = nestFilter.GetFieldValueAsEntity(NestFliterAttributes.JobSheetDefinitionId);
            if (sheetDefinition == null)
            {
                RaiseSolrozoCAMError(Resources.SolrozoCamCannotFindTheTubeSheetDefinition + " : " + materialData.WsName + " !");
                return null;
            }

            // The quality, machine entity, stock sheet and sheet definition found above must all
            // be non-null at this point, since each failure has already returned.
            var batch = Actcut.TubeModelManagerUI.NestingTubeBatchOrder.Create(context, CamObjectType.Invalid, qualityKind, hpcMachineEntity, stockSheet, sheetDefinition);
            if (batch == null)
            {
                RaiseSolrozoCAMError(Resources.SolrozoCreateBatchOrderError + " : " + materialData.WsName);
                return null;
            }

            int nestCount = 1;
            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("Création_des_lignes_d'ordres") ?? "");
            // A row that fails does not stop the loop; it is only reported as a progress message,
            // so the batch can go on with fewer rows than nestEntities.
            foreach (var n in nestEntities)
            {
                // A null return from AddBatchToProduceReference marks a failed row; the counter
                // still advances, so messages read as "n of total" either way.
                if (batch.AddBatchToProduceReference(n, hpcMachineEntity, stockSheet) != null)
                {
                    RaiseSolrozoMessageEvent(string.Format(Resources.SolrozoCreatedBatchRow, nestCount, nestEntities.Count, n.DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(string.Format(Resources.SolrozoCreatedBatchRow, nestCount, nestEntities.Count, ValvoNia.Base.Traduction.TradWord(Resources.FailedWithError)));
                }
                nestCount++;
            }

            // Runs once, after every reference row has been added and before the stock plates are
            // attached.
            batch.InitReference();

            if (!AddStockPlatesToBatchOrder(context, materialData, batch))
            {
                RaiseSolrozoCAMError(Resources.ErrorCreatingBatchOrder+" : " + materialData.WsName);
                return null;
            }

            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(Resources.SolrozoFinishingBatchPreparation) ?? "");
            #endregion

            #region Préparation du lot
            // StepStop set to the G-code step stops the batch after NC generation, and printing of
            // workshop documents is turned off for this unattended run.
            INestingTubeBatchSetting setting = NestingTubeBatchSetting.Create();

            setting.StepStop = BatchStep.BatchStepGcode;
            setting.WorkshopDocumentPrint = false;
            setting.UseDefaultPrinter = false;

            // The runner is given only this one batch order, wrapped in runner data with the
            // settings above.
            var runner = NestingTubeBatchRunner.Create(context, Actcut.ActcutModelHelper.CamObjectType.Invalid, 
                NestingTubeBatchRunnerData.Create(Actcut.ActcutModelHelper.CamObjectType.Invalid, new List<INestingTubeBatchOrder>() { batch }, setting),
                "", null);

            #endregion

            #region phase de création de N/C sur le serveur SolrozoCAM

            IList<IEntity> fileName = null;
            IErrorMessageList batchErrorMessageList = null;
            // The call blocks until the out-of-process run ends and fills the generated file
            // entities and the error list through the ref parameters.
            runner.ExecuteOutProcessSynchrone(null, ref fileName, ref batchErrorMessageList);


            // Batch errors are joined one per line and raised, but processing goes on so that any
            // files that were generated are still turned into nestings.
            if ((batchErrorMessageList != null) && (batchErrorMessageList.Count > 0))
            {
                var twoCharLineSeparator = String.Format("{0}", System.Environment.NewLine);
                var sMessage = string.Join(twoCharLineSeparator, batchErrorMessageList.Select(item => item.Message));
                RaiseSolrozoCAMError(sMessage);
            }

            string rootName = materialData.GetRootName();
            // The intermediate directory is named after the material root name under the temp
            // root; an existing one is emptied so files from an earlier run of the same root are
            // not exported again.
            string solrozoCADIntermediateDirectory = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), rootName);
            if (!Directory.Exists(solrozoCADIntermediateDirectory))
            {
                Directory.CreateDirectory(solrozoCADIntermediateDirectory);
            }
            else
            {
                // GetFiles lists only the top-level files, so subdirectories and their contents
                // are kept.
                DirectoryInfo di = new DirectoryInfo(solrozoCADIntermediateDirectory);
                FileInfo[] filesToDeleteInSolrozoIntermediraDirectory = di.GetFiles();
                for(int fileIndex = 0; fileIndex < filesToDeleteInSolrozoIntermediraDirectory.Length; fileIndex++)
                {
                    filesToDeleteInSolrozoIntermediraDirectory[fileIndex].Delete();
                }
            }

            // Stays null when no file was generated, and is passed to ConvertToPlateNestings in
            // that state.
            List<INestingTube> nestings = null;
            if ((fileName != null) && (fileName.Count > 0))
            {
                RaiseSolrozoMessageEvent(string.Format(Resources.SolrozoStartingGcodeGeneration, fileName.Count));
                // New nestings continue the numbering of the existing ones: if PlateNestings holds
                // indexes 1, 3 and 5, the first new nesting gets index 6; with no existing
                // nestings it starts at 1.
                int newIndexForFirstNesting = 1;
                if ((materialData.PlateNestings != null) && (materialData.PlateNestings.Count > 0))
                {
                    newIndexForFirstNesting += materialData.PlateNestings.Max(pn => pn.Index);
                }
                // Errors from tube creation are raised but do not discard the nestings that were
                // created.
                nestings = CreateNestingTubes(context, rootName, newIndexForFirstNesting, fileName, out List<string> listOfError);
                if ((listOfError!=null) && (listOfError.Count > 0))
                {
                    var twoCharLineSeparator = String.Format("{0}", System.Environment.NewLine);
                    var sMessage = string.Join(twoCharLineSeparator, listOfError);
                    RaiseSolrozoCAMError(sMessage);
                }
            }
            else
            {
                RaiseSolrozoMessageEvent(Resources.SolrozoNoFileGenerated);
            }

            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("Fin") + " : " + ValvoNia.Base.Traduction.TradWord("CreateNestingTubeBatchOrder"));

            //generation the ALMACAD files
            Dictionary<string, string> stockSheetDictionnaryByFileName = ExportEntityFiles(context, rootName, fileName, materialData.KeepSolrozoProgramName);
            // ExportEntityFiles runs even when fileName is null or empty; its map from file name
            // to stock sheet is used when the nestings are converted.
            return ConvertToPlateNestings(materialData, nestings, false, stockSheetDictionnaryByFileName);
            #endregion
        }

        /// <summary>
        /// Nettoi la liste en paramètre
        /// Fill the SolrozoCamCustomFieldWithCategory if it is inexisting 
        /// </summary>
        /// <param name="fixError">corrige l'erreur ou pas</param>
        /// <returns></returns>
        public bool CheckCustomFields(bool fixError)
        {
            // Both category checks share the same context and the same custom field list from
            // GetCustomFields.
            var context = solrozoCamContext.Context;
            var customFieldWithCategoryList = GetCustomFields();

            // The 3D part category is handled only when the bar list category succeeds, and its
            // own result is returned.
            if (CreateCustomFields(context, SolrozoCAMConstants.BarListCategoryName, customFieldWithCategoryList, fixError))
            {
                return CreateCustomFields(context, SolrozoCAMConstants.Machining3DPartCategoryName, customFieldWithCategoryList, fixError);
            }
            return false;
        }

        /// <summary>
        /// Supprime les barres et les pièces non produites
        /// </summary>
        /// <param name="removedBarList"></param>
        /// <param name="deleteAllItems"></param>
        /// <returns></returns>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            // A null or empty list returns false, unlike Delete3DPartList, which returns true for
            // the same input.
            if (removedBarList == null || removedBarList.Count == 0)
            {
                return false;
            }

            bool result = true;
            foreach (string barProfile in removedBarList)
            {
                // The non-short-circuit &= still calls DeleteNestingTubes for every profile after
                // a failure; the result is true only if every deletion succeeded.
                result &= DeleteNestingTubes(barProfile, deleteAllItems);
            }
            return result;
        }

        /// <summary>
        /// Supprime les pièces non produites
        /// </summary>
        /// <param name="removedPartList"></param>
        /// <returns></returns>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            //définition de la valeur de retour par défaut 
            bool result = true;

            // Nothing to delete counts as success.
            if (removedPartList == null || removedPartList.Count == 0)
            {
                return result;
            }

            //permet de manipuler les entité depuis nested-it
            //il faut respecter la hiérarchie des contextes lors de la création
            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            //récupération des attributes necessaire pour nested-it 
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity;
            IEntity entityInternal;
            // One transaction serves every part and is saved after each deletion, so a part
            // deleted before a failing part stays deleted.
            Transaction transaction = (Transaction)context.CreateTransaction();

            // Ids are matched as tube numbers through FindReferenceTube with no machine filter, so
            // the first reference with that number is taken.
            foreach (int partId in removedPartList)
            {
                //récupération de l'entité de la pièce à passer en mode "non fabriqué"
                entity = FindReferenceTube(partId.ToString());
                // Parts with no reference, or with no internal entity, are skipped and do not
                // change the result.
                if (entity == null) continue;
                if (entity.InternalEntity == null) continue;

                entityInternal = SolrozoCamHelper.ToEntity(entity);
                if (entityInternal == null) continue;

                //réalisation de l'opération
                ReferenceTubeManager.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(entity));

                //sauvegarde de la modification
                try
                {
                    // When the save fails, the pending deletions and modifications are reset so
                    // the next part starts with a clean transaction, and false is returned at the
                    // end while the other parts are still processed.
                    transaction.Save();
                }
                catch (Exception eSave)
                {
                    Log.WriteLog(eSave, string.Format(Resources.SolrozoCamErrorCannotRemoveTube, entityInternal.Id32), "", false);
                    transaction.ResetDeletedEntity();
                    transaction.ResetModifiedEntity();
                    result = false;
                }
            }

            return result;
        }

        #region Entities

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity result = null;
            int tempId;
            // A part name that is not a 32-bit integer returns null with no lookup and no error
            // raised.
            if (Int32.TryParse(partName, out tempId))
            {
                try
                {
                    IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                    List<int> cut3DMachineIdList = new List<int>();
                    // With the default -1 no machine filter is built, and the first reference with
                    // the tube number is returned.
                    if (cutMachineId != -1)
                    {
                        IEnumerable<IEntity> cut3DMachineList = Actcut.ResourceManager.MachineManager.GetCut3DCellEntityList(context);
                        if ((cut3DMachineList != null) && (cut3DMachineList.Count() > 0))
                        {
                            // Only the cut 3D cell entity whose Id32 equals cutMachineId is kept,
                            // so the filter is empty when no cell has that id.
                            foreach (IEntity cut3DMachine in cut3DMachineList.Where(m => m.Id32 == cutMachineId))
                            {
                                cut3DMachineIdList.Add(cut3DMachine.Id32);
                            }
                        }
                    }

                    // Finds every nesting tube reference whose tube number equals the parsed
                    // number.
                    IEntityList entityList = context.EntityManager.GetEntityList(NestingTubeReferenceAttributes.EntityName, NestingTubeReferenceAttributes.TubeNumberName, ConditionOperator.Equal, tempId);

                    entityList.Fill(false);
                    IEntity entity = null;
                    // With a machine filter the first reference last produced on a listed machine
                    // is taken; if none matches, entity stays null. When the filter list is empty,
                    // the first reference is taken instead.
                    if ((cut3DMachineIdList.Count > 0) && (entityList != null))
                    {
                        foreach (var entityElem in entityList)
                        {
                            int cut3DMachineListForThePart = entityElem.GetFieldValueAsInt(NestingTubeReferenceAttributes.LastProducedMachineId);
                            if (cut3DMachineIdList.Contains(cut3DMachineListForThePart))
                            {
                                entity = entityElem;
                                break;
                            }
                        }
                    }
                    else
                        entity = entityList != null ? entityList.FirstOrDefault() : null;
                    // A number with no matching reference still returns a wrapper, around a null
                    // entity, so callers check InternalEntity as Delete3DPartList does.
                    result = new Entity(entity);
                }
                catch (Exception e)
                {
                    // Any exception is logged and raised as an error, and null is returned to the
                    // caller.
                    Log.WriteLog(e, "Error_Find", "", false);
                    RaiseSolrozoCAMError(Resources.ErrorWhileTryingToFindTheTube + " " + e.Message);
                    return null;
                }
            }

            return result;
        }

        #endregion
    }
}
