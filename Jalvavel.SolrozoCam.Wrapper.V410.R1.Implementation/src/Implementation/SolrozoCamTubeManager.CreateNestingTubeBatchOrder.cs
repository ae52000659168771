/*
 * Builds a tube nesting batch in Actcut3D from the material data sent by Solrozo, runs it out of
 * process up to the G-code step and turns the produced nestings into PlateNesting results.
 * Alongside it are helpers that check custom fields, delete bars or reference tubes, and find a
 * reference tube by its join id. CreateNestingTubeBatchOrder works in a fixed order: it validates
 * the input and resolves the machine, workshop, quality and reference nest part, then fills and
 * runs the batch order, and finally clears or creates a temp folder named from the material root
 * name before creating nestings and exporting programs. Each validation failure in that path is
 * reported through RaiseSolrozoCAMError and ends with a null return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelHelper;
using Actcut.ResourceManager;
using Actcut.TubeModelManagerUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Entity = Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.Entity;
using Directory = System.IO.Directory;
using INestingTube = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// Gestion des tubes spécifiquement pour SolrozoCam.
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        ///Création d'une commande en provenance d'Solrozo.
        /// </summary>
        /// <param name="materialData">The material data.</param>
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            IContext context = null;
            List<IEntity> referenceTubeFieldListEntity = null;
            SolrozoCamCuttingMachine solrozoCamCuttingMachine = null;
            ICut3DMachine cut3DMachine = null;
            INestingTubeBatchSetting nestingTubeBatchSetting = null;
            INestingTubeBatchRunnerData nestingTubeBatchRunnerData = null;
            IList<IEntity> nestingTubeOutList = null;
            IErrorMessageList errorMessageList = null;
            int index;
            string error;

            // Parts and stock plates are both required. Each missing list is reported and the
            // method returns null before the Actcut3D context is touched.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("Impossible de créer les barres dans Actcut3D") + " : " + Traduction.TradWord("Les pièces à programmer n'ont pas été envoyées."));
                return null;
            }


            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("Impossible de créer les barres dans Actcut3D") + " : " + Traduction.TradWord("Aucune tôle n'a été envoyée."));
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Actcut3D") + " : " + Traduction.TradWord("Récupération des informations Actcut3D"));
            context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // Builds the reference tubes from the material data; the resulting list is what gets
            // added to the batch order further down.
            CreateReferenceTube(context, materialData, out referenceTubeFieldListEntity);

            // The cutting configuration named WsName must exist. It yields both the wrapper
            // machine and the Cut3D machine used by the cut condition lookups below.
            if (FindSelectedMachine(materialData.WsName, out solrozoCamCuttingMachine, out cut3DMachine) == false)
            {
                RaiseSolrozoCAMError("La configuration de coupe " + materialData.WsName + " n'existe pas dans Actcut3D.");
                return null;
            }

            // Also provides the thickness entity, which is passed both to the batch order creation
            // and to every AddBatchToProduceReference call.
            if (FindNestingWorkshopMachine(context, solrozoCamCuttingMachine, out IEntity plateThickness) == false)
            {
                RaiseSolrozoCAMError("La configuration de coupe " + solrozoCamCuttingMachine.DefaultValue + " n'est pas conforme.");
                return null;
            }

            IEntity workshop = null;

            // An amperage of -1 skips the cut condition search. A search that finds nothing also
            // lands in the default fallback below.
            if (materialData.Amperage != -1)
            {
                workshop = FindCutCondition(cut3DMachine, materialData);
            }

            if (workshop == null)
            {
                // Falls back to the default workshop for the material and configuration; the call
                // is aborted only when this also fails.
                if (GetDefaultLuminocouleur(cut3DMachine, materialData, out workshop) == false)
                {
                    RaiseSolrozoCAMError("L'amperage envoyé n'existe pas et aucun atelier de coupe par défaut trouvé pour la matière " + materialData.MaterialCode + " et la configuration de coupe " + materialData.WsName);
                    return null;
                }
            }

            // FindOrCreateQuality may create the quality, so null here means it could neither be
            // found nor created.
            IEntity materialQuality = new SolrozoCamMaterialManager(SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);

            if (materialQuality == null)
            {
                RaiseSolrozoCAMError("Qualité matière " + materialData.MaterialCode + " inconnue dans Actcut3D");
                return null;
            }


            // Only the first part carrying a non-empty Guid serves as the reference, and its Guid
            // must parse as a long entity id. For example, "1542" gives 1542, while "abc" or the
            // absence of any such part ends the call.
            NestPart nestPartReference = materialData.NestParts.Where(np => !string.IsNullOrEmpty(np.Guid)).FirstOrDefault();
            long nestPartGuid;

            if (!long.TryParse(nestPartReference?.Guid, out nestPartGuid))
            {
                RaiseSolrozoCAMError("Une pièce " + materialData.MaterialCode + " sans conserve référencé détecté. Conserve : " + materialData.WsName);
                return null;
            }

            // The reference part is read as a nest part tube; its workshop field supplies the last
            // argument of the batch order.
            IEntity nestTubeReference = context.EntityManager.GetEntity(nestPartGuid, CutConstant.CLASS_NESTPARTTUBE);

            if (nestTubeReference == null)
            {
                RaiseSolrozoCAMError($"Le NestPart {nestPartGuid} est introuvable (conserve : {materialData.WsName})");
                return null;
            }

            IEntity workshopFieldReference = nestTubeReference.GetFieldValueAsEntity(CutConstantField.FIELD_WORKSHOP);

            if (workshopFieldReference == null)
            {
                RaiseSolrozoCAMError("L'atelier est obligatoire sur la conserve " + materialData.WsName + " !");
                return null;
            }

            // The batch order combines the quality, the thickness, the cut workshop chosen above
            // and the workshop of the reference part.
            INestingTubeBatchOrder batchOrder = NestingTubeBatchOrder.Create(context, CamObjectType.Invalid, materialQuality, plateThickness, workshop, workshopFieldReference);

            if (batchOrder == null)
            {
                RaiseSolrozoCAMError("Impossible de créer la commande " + materialData.WsName);
                return null;
            }


            int compteur = 1;
            RaiseSolrozoMessageEvent(Traduction.TradWord("Ajout des bars"));

            // A failed add is only reported as a warning and the loop goes on. compteur is
            // 1-based, so the third of five tubes is shown as 3/5.
            foreach (IEntity referenceTube in referenceTubeFieldListEntity)
            {
                if (batchOrder.AddBatchToProduceReference(referenceTube, plateThickness, workshop) != null)
                {
                    RaiseSolrozoMessageEvent(string.Format("Ajout du bar {0}/{1} : {2}", compteur, referenceTubeFieldListEntity.Count, referenceTube.DefaultValue));
                }
                else
                {
                    RaiseSolrozoMessageEvent(string.Format("Ajout du bar {0}/{1} : {2}", compteur, referenceTubeFieldListEntity.Count, Traduction.TradWord("Warning errors")));
                }

                compteur++;
            }

            // Runs after all reference tubes are added and before the nest stock is loaded into
            // the order.
            batchOrder.InitReference();

            // Stock loading and saving must succeed before the batch is run; otherwise the call
            // returns null.
            if (false == LoadAndSaveNestStock(context, materialData, batchOrder))
            {
                RaiseSolrozoCAMError("Impossible de mettre à jour les pièces de la conserve " + materialData.WsName);
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Programmation dans Actcut3D"));

            // Printing is turned off and the batch stops at the G-code step, so the run yields
            // nestings and programs without workshop documents.
            nestingTubeBatchSetting = NestingTubeBatchSetting.Create();
            nestingTubeBatchSetting.UseDefaultPrinter = false;
            nestingTubeBatchSetting.WorkshopDocumentPrint = false;
            nestingTubeBatchSetting.StepStop = Actcut.CommonModelManager.BatchStep.BatchStepGcode;
            nestingTubeBatchRunnerData = NestingTubeBatchRunnerData.Create(CamObjectType.Invalid, new List<INestingTubeBatchOrder>() { batchOrder }, nestingTubeBatchSetting);
            NestingTubeBatchRunner nestingTubeBatchRunner = NestingTubeBatchRunner.Create(context, CamObjectType.Invalid, nestingTubeBatchRunnerData, "", null);
            // Runs the single batch order synchronously. The produced nestings and any error
            // messages come back through the ref arguments.
            nestingTubeBatchRunner.ExecuteOutProcessSynchrone(null, ref nestingTubeOutList, ref errorMessageList);

            // Runner errors are reported as one message with one error per line, but the method
            // does not return, so any nestings that were produced are still processed.
            if (errorMessageList != null && errorMessageList.Count > 0)
            {
                error = Environment.NewLine + string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                RaiseSolrozoCAMError(error);
            }

            string rootName;
            rootName = materialData.GetRootName();
            // The working folder is a subfolder of the Solrozo temp root, named after the material
            // root name, which is also passed to the nesting creation and the export.
            string nestingTubeDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), rootName);

            // In an existing folder, only the files directly inside it are deleted; subfolders and
            // their content are left as they are. A missing folder is created.
            if (Directory.Exists(nestingTubeDir) == true)
            {
                DirectoryInfo di = new DirectoryInfo(nestingTubeDir);
                FileInfo[] fiList = di.GetFiles();

                for (index = 0; index < fiList.Length; index++)
                {
                    fiList[index].Delete();
                }
            }
            else
            {
                Directory.CreateDirectory(nestingTubeDir);
            }

            List<INestingTube> nestingPlateDataList = null;

            if (nestingTubeOutList != null && nestingTubeOutList.Count > 0)
            {
                RaiseSolrozoMessageEvent(string.Format("Création des conserves (NbPlatines : {0})", nestingTubeOutList.Count));
                // New nesting indexes continue after the highest index already on the material
                // data. With existing indexes 1, 2 and 5, numbering starts at 6; with none, it
                // starts at 1.
                int startIndex = 1;

                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    startIndex = startIndex + materialData.PlateNestings.Max(pn => pn.Index);
                }


                // Errors collected while creating the nestings are joined and reported without
                // stopping the export that follows.
                nestingPlateDataList = CreateNestingTubes(context, rootName, startIndex, nestingTubeOutList, out List<string> nestingInfoErrorBuffer);

                if (nestingInfoErrorBuffer != null && nestingInfoErrorBuffer.Count > 0)
                {
                    error = string.Join(Environment.NewLine, nestingInfoErrorBuffer);
                    RaiseSolrozoCAMError(error);
                }
            }
            else
            {
                // In this branch nestingPlateDataList stays null and is passed on as such to
                // ParseSubNestings.
                RaiseSolrozoMessageEvent("Aucune conserve créé.");
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord("Actcut3D") + " : " + Traduction.TradWord("Création des pièces confrontée à Solrozo"));
            // The program name map returned by the export is handed to ParseSubNestings, which
            // builds the returned PlateNesting list from the created nestings.
            Dictionary<string, string> solrozoProgramName = ExportTubePrograms(context, rootName, nestingTubeOutList, materialData.KeepSolrozoProgramName);

            return ParseSubNestings(materialData, nestingPlateDataList, false, solrozoProgramName);
        }

        /// <summary>
        /// Check si les écran custom field existent, sinon les crée si le fix est activé.
        /// </summary>
        /// <param name="fixError">if set to <c>true</c> [fix error].</param>
        public bool CheckCustomFields(bool fixError)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = SolrozoCamContext.Context;

            List<ISolrozoCamCustomField> customFieldList = CreateCustomFieldList();

            // Nest plate fields are checked first, and tube fields only if that check succeeds.
            // The result is true only when both classes pass with the same field list.
            if (!CreateCustomFields(context, CutConstant.CLASS_NESTPLATE, customFieldList, fixError))
            {
                return false;
            }

            return CreateCustomFields(context, CutConstant.CLASS_NESTPARTTUBE, customFieldList, fixError);
        }

        /// <summary>
        /// Supprime les barres de la bdd actcut
        /// </summary>
        /// <param name="removedBarList">The removed part list.</param>
        /// <param name="deleteAllItems">if set to <c>true</c> [delete all items].</param>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            // Null or empty input returns false here, whereas Delete3DPartList returns true for
            // the same input.
            if (removedBarList == null || removedBarList.Count == 0)
            {
                return false;
            }

            bool ok = true;

            foreach (string barName in removedBarList)
            {
                // The &= keeps the loop going after a failure, so every bar is attempted, while
                // any single failure makes the result false.
                ok &= DeleteNestingCore(barName, deleteAllItems);
            }

            return ok;
        }

        /// <summary>
        /// Supprime les pièces de la bdd actcut
        /// </summary>
        /// <param name="removedPartList">The removed part list.</param>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            bool ok = true;

            if (removedPartList == null || removedPartList.Count == 0)
            {
                return ok;
            }

            // One transaction is shared by the whole loop and saved once per deleted tube.
            Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();

            foreach (int id in removedPartList)
            {
                // Ids are looked up through their string form. Entries whose lookup or conversion
                // yields null are skipped without changing the result.
                Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity referenceTube = FindReferenceTube(id.ToString());

                if (referenceTube == null)
                {
                    continue;
                }


                IEntity referenceTubeEntity = SolrozoCamHelper.ToEntity(referenceTube);


                if (referenceTubeEntity == null)
                {
                    continue;
                }

                Actcut.TubeModelManager.ReferenceTubeHelper.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(referenceTube));

                try
                {
                    transaction.Save();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Impossible de supprimer la pièce tole " + referenceTubeEntity.Id32 + ". Voir Log", "", false);
                    ok = false;
                    // Resetting the pending modifications and deletions keeps a failed delete from
                    // being saved again along with the next tube.
                    transaction.ResetModifiedEntity();
                    transaction.ResetDeletedEntity();
                }
            }

            return ok;
        }

        /// <summary>
        /// Trouves the reference tube.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="cutMachineId">The cut machine identifier.</param>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            // A non-numeric part name returns null without touching the context. The parsed value
            // is matched against the join id field of reference tubes.
            if (int.TryParse(partName, out int ar))
            {
                IEntity referenceTube = null;
                IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

                try
                {
                    // Si on a une n° de config de coupe, alors on récupère les pièces encore exisantes
                    // juste pour affiner la requête qui va suivre mais pas obligatoire
                    List<int> existingIds = new List<int>();

                    // When a cut machine id is given, the ids of the other Cut3D cells, all except
                    // that machine, are collected. The match below then keeps the first tube whose
                    // cell id is among them.
                    if (cutMachineId != -1)
                    {
                        IEnumerable<IEntity> cellCut3DEntityList = MachineManager.GetCut3DCellEntityList(context);

                        if (cellCut3DEntityList != null && cellCut3DEntityList.Count() > 0)
                        {
                            foreach (IEntity cell in cellCut3DEntityList.Where(item => item.Id != cutMachineId))
                            {
                                existingIds.Add(cell.Id32);
                            }
                        }
                    }

                    // Récup les barres
                    IEntityList referenceTubeList = context.EntityManager.GetEntityList(CutConstant.CLASS_REFERENCETUBE, CutConstantField.FIELD_IDJOINTURE, ConditionOperator.EQUAL, ar);
                    referenceTubeList.Fill(false);


                    // La recherche doit avoir ramené 1 enregistrement si tout se passe bien !
                    if (referenceTubeList == null)
                    {
                        referenceTube = null;
                    }
                    else
                    {
                        // Si on a retirer les existants du résultat précédent
                        if (existingIds.Count > 0)
                        {
                            foreach (IEntity item in referenceTubeList)
                            {
                                int cellCutId = item.GetFieldValueAsInt(CutConstantField.FIELD_IDCELLCUT);

                                if (existingIds.Contains(cellCutId))
                                {
                                    referenceTube = item;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Without that id list, the first tube returned by the query is kept.
                            referenceTube = referenceTubeList != null ? referenceTubeList.FirstOrDefault() : null;
                        }
                    }


                    // The found tube, or null when nothing matched, is wrapped in a new Entity, so
                    // this path returns an object even when no tube was found.
                    return new Entity(referenceTube);
                }
                catch (Exception exception)
                {
                    // Any exception is logged and reported, and the method then falls through to
                    // return null.
                    Log.WriteLog(exception, "Méthode FindReferenceTube", "", false);
                    RaiseSolrozoCAMError("Recherche de la pièce impossible." + exception.Message);
                }
            }

            return null;
        }
    }
}
