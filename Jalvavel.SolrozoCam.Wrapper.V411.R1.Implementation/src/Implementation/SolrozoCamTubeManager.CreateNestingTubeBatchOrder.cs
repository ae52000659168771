/*
 * Builds a tube nesting batch from incoming material data, runs it up to the nesting calculation,
 * and turns the resulting batches into nesting objects; the class also checks user fields and
 * deletes bars or reference tubes. CreateNestingTubeBatchOrder resolves the machine, default
 * condition, cut condition, quality and a base part file in a fixed order, creates an order, adds
 * each reference tube, creates the bar tubes, runs the batch synchronously, clears the program's
 * temp folder and hands the results to ProcessNestings. Each failed step raises an error and
 * returns null. Delete3DPartList finds each part through FindReferenceTube and deletes it inside
 * one shared transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.ActcutModelHelper;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManagerUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Classe publique
    /// Gestion des pieces
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, Interface.ISolrozoCamTubeManager
    {
        #region Implementation Interface ISolrozoCamTubeOrder

        /// <summary>
        /// Création d'un nesting
        /// </summary>
        /// <param name="materialData"></param>
        /// <returns></returns>
        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            #region Verification interne

            // Both lists must be non-empty before any context work starts; a null or empty list
            // raises an error and returns null without touching the database.
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                //Manque des pièces
                RaiseSolrozoCAMError(Traduction.TradWord("Err: !Fichier de données d'solrozo déformé")
                                  + " - " + Traduction.TradWord("Manque des pièces à numéroter après le leveling"));
                return null;
            }
            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                //Manque de stokplate
                RaiseSolrozoCAMError(Traduction.TradWord("Err: !Fichier de données d'solrozo déformé")
                                  + " - " + Traduction.TradWord("Manque des stockplate à numéroter après le leveling"));
                return null;
            }

            #endregion

            RaiseSolrozoMessageEvent(Traduction.TradWord("Application des données à SolrozoCAM")
                                  + " - " + Traduction.TradWord("Création du batch"));

            #region Controle avant creation du batch


            // This one context is shared by every later lookup, by the order creation and by the
            // batch runner.
            var context = SolrozoCamContext.Context.ToContext();

            List<IEntity> referenceTubeList;
            // AssignMaterialCuttingInfo fills referenceTubeList, which later supplies the
            // references added to the order; on false this method returns null without raising
            // another error of its own.
            if (!AssignMaterialCuttingInfo(context, materialData, out referenceTubeList))
                return null;


            SolrozoCamCuttingMachine solrozoCutMachine;
            ICut3DMachine cutMachine;
            // The machine is found by workshop name, and both results are needed:
            // solrozoCutMachine gives the default condition and cutMachine is searched for the cut
            // condition.
            if (!GetCurrentCuttingMachine(materialData.WsName, out solrozoCutMachine, out cutMachine))
            {
                RaiseSolrozoCAMError(Tx0(25004) + materialData.WsName + Tx0(24677));
                return null;
            }

            IEntity tubeMachine;
            if (!GetDefaultCondition(context, solrozoCutMachine, out tubeMachine))
            {
                RaiseSolrozoCAMError(Tx0(25019) + solrozoCutMachine.DefaultValue + Tx0(24677));
                return null;
            }

            IEntity workShop = null;
            // An Amperage of -1 skips FindMaterial. In that case, or when FindMaterial returns
            // null, FindCutCondition is the fallback, so workShop is set once this block passes.
            if (materialData.Amperage != -1)
            {
                workShop = FindMaterial(cutMachine, materialData);
            }

            if (workShop == null)
            {
                if (!FindCutCondition(cutMachine, materialData, out workShop))
                {
                    RaiseSolrozoCAMError(Tx0(24599) + materialData.MaterialCode + Tx0(25060) + materialData.WsName + Tx0(24677));
                    return null;
                }
            }

            // récupérer la reference qualités
            var entityQuality =
                new SolrozoCamMaterialManager(SolrozoCamContext).FindOrCreateQuality(materialData.MaterialCode);

            if (entityQuality == null)
            {
                RaiseSolrozoCAMError(Tx0(25032) + materialData.MaterialCode + Tx0(24971));
                return null;
            }

            // Obtenir une reference de base pour Creation du TubeNestingBatchOrder
            // Note -> il faut récuperer un ReferenceTube pour la machine, matiere
            var firstReferenceTube = materialData.NestParts.Where(np => !string.IsNullOrEmpty(np.Guid)).FirstOrDefault();
            // If no part has a Guid, firstReferenceTube is null and TryParse gets null and returns
            // false. So a missing Guid and a non-numeric Guid give the same error.
            if (!long.TryParse(firstReferenceTube?.Guid, out var partGuid))
            {
                RaiseSolrozoCAMError(Tx0(25051) + materialData.MaterialCode + Tx0(25060) + materialData.WsName);
                return null;
            }

            // The entity loaded from the part Guid is only used to reach the field entity that
            // becomes the last argument of NestingTubeBatchOrder.Create.
            var entity = context.EntityManager.GetEntity(partGuid, Tx0(26999));
            if (entity == null)
            {
                RaiseSolrozoCAMError(String.Format(Tx0(25032) + Tx0(24798), partGuid, materialData.WsName));
                return null;
            }

            var tpefile = entity.GetFieldValueAsEntity(Tx0(24865));
            if (tpefile == null)
            {
                RaiseSolrozoCAMError(Tx0(25064) + materialData.WsName + Tx0(24677));
                return null;
            }

            // Création de l'order
            var nestBatchOrder = NestingTubeBatchOrder.Create(context, 0, entityQuality, tubeMachine,
                workShop, tpefile);
            if (nestBatchOrder == null)
            {
                RaiseSolrozoCAMError(Tx0(25071) + materialData.WsName);
                return null;
            }

            //Ajout des pièces dans l'order

            var i = 1; // incrément de chaque planche de nesting
            RaiseSolrozoMessageEvent(Traduction.TradWord(Tx0(25110)) ?? string.Empty);

            // Every reference tube is tried. A null result from AddBatchToProduceReference only
            // changes the progress message, so one failed addition does not stop the order. i is
            // the 1-based position, so the third of five tubes reports 3 and 5.
            foreach (var productionReferenceTube in referenceTubeList)
            {
                if (nestBatchOrder.AddBatchToProduceReference(productionReferenceTube, tubeMachine, workShop) != null)
                    RaiseSolrozoMessageEvent(string.Format(Tx0(25192) + Tx0(25209), i, referenceTubeList.Count,
                        productionReferenceTube.DefaultValue));
                else
                    RaiseSolrozoMessageEvent(string.Format(Tx0(25192) + Tx0(25209), i, referenceTubeList.Count,
                        Traduction.TradWord(Tx0(25146))));

                i++;
            }

            // InitReference runs only after all references have been added and before the bar
            // tubes are created from the material data.
            nestBatchOrder.InitReference();

            if (!CreateBarTubes(context, materialData, nestBatchOrder))
            {
                RaiseSolrozoCAMError(Tx0(25155) + materialData.WsName);
                return null;
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(Tx0(25116)) ?? string.Empty);

            var nestBatchSetting = NestingTubeBatchSetting.Create();

            // The runner stops after the nesting calculation, and printing of workshop documents
            // is turned off, so no printer is involved.
            nestBatchSetting.StepStop = Actcut.CommonModelManager.BatchStep.NestingCalculation;
            nestBatchSetting.WorkshopDocumentPrint = false;
            nestBatchSetting.UseDefaultPrinter = false;

            var nestBatchRunnerData = NestingTubeBatchRunnerData.Create(0, new List<INestingTubeBatchOrder>() { nestBatchOrder }, nestBatchSetting);
            var objectOutput = NestingTubeBatchRunner.Create(context, 0, nestBatchRunnerData, "", null);

            IList<IEntity> batchList = null;
            IErrorMessageList errorList = null;
            // The run is synchronous, and batchList and errorList come back by ref. Runner errors
            // are joined with new lines and raised, but execution goes on, so any batches returned
            // are still processed.
            objectOutput.ExecuteOutProcessSynchrone(null, ref batchList, ref errorList);

            if (errorList != null && errorList.Count > 0)
                RaiseSolrozoCAMError(string.Join(Environment.NewLine, errorList.Select(item => item.Message)));

            #endregion

            // The root name is used three times: as the temp subfolder name, as the program name
            // for CreateNestingTube and for the resource file list.
            var solrozoProgName = materialData.GetRootName();

            #region Gestion du cache du dossier temp

            // The program folder under the Solrozo temp root is emptied before the results are
            // generated. This keeps stale files from an earlier run with the same root name from
            // mixing with the new output.
            var path = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), solrozoProgName);
            // Only the files directly in the folder are deleted; subfolders and their contents are
            // left in place.
            if (Directory.Exists(path) == false)
                Directory.CreateDirectory(path);
            else
            {
                var di = new DirectoryInfo(path);
                FileInfo[] files = di.GetFiles();
                for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
                {
                    files[fileIndex].Delete();
                }
            }

            #endregion

            List<INestingTube> tubeNestedSingleList = null;

            if (batchList != null && batchList.Count > 0)
            {
                RaiseSolrozoMessageEvent(string.Format(Tx0(25128), batchList.Count));
                var nestingIndex = 1;
                // Numbering continues after the highest existing Index. For example, existing
                // indices 2 and 5 give a start of 6, and no existing nestings give 1.
                if (materialData.PlateNestings?.Count > 0)
                    nestingIndex += materialData.PlateNestings.Max(pn => pn.Index);

                tubeNestedSingleList = CreateNestingTube(context, solrozoProgName, nestingIndex, batchList, out var errorTubeList);
                // Errors from CreateNestingTube are raised, but the returned list is still passed
                // on.
                if (errorTubeList != null && errorTubeList.Count > 0)
                {
                    var erreurs = string.Join(Environment.NewLine, errorTubeList);
                    RaiseSolrozoCAMError(erreurs);
                }
            }
            else
            {
                // With no batches, tubeNestedSingleList stays null and is still passed to
                // SetSolrozoRscFileListFromDatabase and ProcessNestings along with the null or
                // empty batchList.
                RaiseSolrozoMessageEvent(Tx0(25222));
            }

            RaiseSolrozoMessageEvent(Traduction.TradWord(Tx0(25172)) + " - " + Traduction.TradWord("Création du batch"));

            var paramSolrozo = SetSolrozoRscFileListFromDatabase(context, solrozoProgName, batchList, materialData.KeepSolrozoProgramName);

            return ProcessNestings(materialData, tubeNestedSingleList, false, paramSolrozo);
        }

        #endregion

        #region Gestion des champs utilisateurs

        /// <summary>
        /// The same custom field set is created first on the reference table and then, only if that
        /// succeeds, on the to-produce reference table; fixError is passed through to both calls.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = camContext.Context;

            var referencesPiecesCopeauCustomFields = GetCustomFields();

            if (CreateCustomFields(context, EntityReferenceTableName, referencesPiecesCopeauCustomFields, fixError))
                return CreateCustomFields(context, EntityToProduceReferenceTableName, referencesPiecesCopeauCustomFields, fixError);
            else
                return false;
        }

        #endregion

        #region Suppresion d'une collection de pièces dans SolrozoCam

        /// <summary>
        /// Suppression des barres (batch)
        /// </summary>
        /// <param name="removedBarList"></param>
        /// <param name="deleteAllItems"></param>
        /// <returns></returns>
        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems = false)
        {
            // A null or empty list returns false here, while Delete3DPartList returns true for the
            // same input.
            if (removedBarList == null || removedBarList.Count == 0)
                return false;

            bool ret = true;

            foreach (var partname in removedBarList)
            {
                // The &= keeps the loop going past a failed name; the result is true only when
                // every single deletion returns true.
                ret &= DeleteCurrentNestingTube(partname, deleteAllItems);
            }

            return ret;
        }

        /// <summary>
        /// Suppression des pièces
        /// </summary>
        /// <param name="removedPartList">pExiste: 0 -> la piece existe toujours dans solrozo, 1 la piece n'existe pas -> suppression</param>
        /// <returns></returns>
        public bool Delete3DPartList(List<int> removedPartList)
        {
            var ret = true;

            if (removedPartList == null || removedPartList.Count == 0)
                return ret;

            #region Suppression des barList

            var context = SolrozoCamContext.Context.ToContext();
            // One transaction is shared by the whole loop, and each deletion is saved on its own,
            // so earlier deletions stay saved when a later one fails.
            Transaction transaction = (Transaction)context.CreateTransaction();

            foreach (var pid in removedPartList)
            {
                // The numeric id is turned into a string because FindReferenceTube takes a name
                // and parses it back to an int. FindReferenceTube returns null for a name that
                // does not parse or when an exception occurs; otherwise it returns a wrapper,
                // whose entity is checked next.
                var plref = FindReferenceTube(pid.ToString());
                if (plref != null)
                {
                    var toDelete = plref.ToEntity();
                    if (toDelete != null)
                    {
                        Actcut.TubeModelManager.ReferenceTubeHelper.DeleteReferenceTube(transaction, plref.ToEntity());

                        try
                        {
                            transaction.Save();
                        }
                        catch (Exception ex)
                        {
                            // When a save fails, the entity id is logged, the transaction's
                            // pending deletions and changes are reset before the next part, and
                            // ret turns false while the loop goes on.
                            Log.WriteLog(ex, string.Format(Tx0(27007), toDelete.Id32), "", false);
                            transaction.ResetDeletedEntity();
                            transaction.ResetModifiedEntity();
                            ret = false;
                        }
                    }
                }
            }

            #endregion

            return ret;
        }

        /// <summary>
        /// A name that does not parse as an int returns null. Otherwise reference tubes are queried
        /// where one field equals the parsed number. When cutMachineId is given, the IDs of every
        /// cut cell except that one are collected, and the first entity whose machine field is in
        /// that set is chosen. With no cutMachineId, or when no other cell exists, the first
        /// queried entity is taken.
        /// </summary>
        public InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            // ReferenceTube (entité IReferencePart) -> contient les informations de la cut machine, barre.
            IEntity entity = null;

            if (int.TryParse(partName, out var nestPath))
            {
                var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                try
                {
                    var solrozoCutterAssignedList = new List<int>();

                    if (cutMachineId != -1)
                    {
                        var cutMachineList = Actcut.ResourceManager.MachineManager.GetCut3DCellEntityList(context);
                        if (cutMachineList != null && cutMachineList.Count() > 0)
                        {
                            foreach (var item in cutMachineList.Where(e => e.Id32 != cutMachineId))
                            { 
                                solrozoCutterAssignedList.Add(item.Id32);
                            }
                        }
                    }

                    var entityList = context.EntityManager.GetEntityList(Tx0(27416), Tx0(27391),
                        ConditionOperator.opEqual, nestPath);
                    entityList.Fill(false);

                    // Efeffectuer le tri sur la cut machine
                    if (solrozoCutterAssignedList.Count > 0 && entityList != null)
                    {
                        foreach (var item in entityList)
                        {
                            var val = item.GetFieldValueAsInt(Tx0(27318));
                            if (solrozoCutterAssignedList.Contains(val))
                            {
                                // The first match ends the search, so later entities in the list
                                // are never checked.
                                entity = item;
                                break;
                            }
                        }
                    }
                    else
                        entity = entityList?.FirstOrDefault();

                    // A wrapper is returned even when no entity matched, so callers get null only
                    // for an unparsable name or an exception.
                    return new ImplementationSolrozoCam.Entity(entity);
                }
                catch (Exception ex)
                {
                    // The exception is logged and also raised as an error with its message, then
                    // null is returned to the caller.
                    Log.WriteLog(ex, Tx0(27405), "", false);
                    RaiseSolrozoCAMError(Tx0(27362) + ex.Message);
                    return null;
                }
            }
            return null;
        }

        #endregion
    }
}
