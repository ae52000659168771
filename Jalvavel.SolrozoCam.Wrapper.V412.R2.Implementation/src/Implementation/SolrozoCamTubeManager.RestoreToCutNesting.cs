/*
 * Undoes a cut nesting by collecting the nesting tubes that three engine queries report and
 * deleting them in one transaction. In debug mode it also removes the reference tubes and void
 * bars that the deletion reports back. Results are reported through the class's error and message
 * events and a boolean return. A separate method gathers nesting tube entities from three compare
 * queries, and another turns each nesting tube into a workshop document exported as PDF, recording
 * the files that actually appear on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Calls the two-argument overload with the converted context first, then gathers nesting
        /// tubes. The result starts true and turns false only when a debug cleanup helper returns
        /// false or the delete reports error messages. When no nesting tubes are found it returns
        /// true and raises no message.
        /// </summary>
        bool RestoreToCutNesting(string strErrorMessage, bool bIsAppliDebug)
        {
            INestingTubeEngine nestingTubeEngineResult = null;
            IContext context = null;
            Transaction Transaction = null;
            IErrorMessageList errorMessageList = null;
            DeleteNestingTubeResult deleteNestingTubeResult = null;
            StringBuilder sbError = null;
            bool bResultRestoreToCutNesting = true;

            RestoreToCutNesting(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), strErrorMessage);

            // All three calls receive the same engine by ref, so the check below sees whatever the
            // last call leaves in it.
            GetTubeEngine(ref nestingTubeEngineResult, "COMPARE_TUBE_RESTORE_1", strErrorMessage);
            GetTubeEngine(ref nestingTubeEngineResult, "COMPARE_TUBE_RESTORE_2", strErrorMessage);
            GetTubeEngine(ref nestingTubeEngineResult, "COMPARE_TUBE_RESTORE_3", strErrorMessage);
            // If the engine or its list is null, the lifted comparison null > 0 is false, so the
            // whole block is skipped.
            if (nestingTubeEngineResult?.NestingTubeList?.Count() > 0)
            {
                //Recupera la lista dei tubi di tipo nesting registrati nel nestingTubeEngineResult
                List<IEntity> entityNestingTubeList = new List<IEntity>();
                foreach (INestingTube nestingTube in nestingTubeEngineResult.NestingTubeList)
                {
                    entityNestingTubeList.Add(nestingTube.NestingTubeEntity);
                }

                if (entityNestingTubeList != null && entityNestingTubeList.Count > 0)
                {
                    //Elimina i tubi di tipo Nesting
                    //Seconda versione, effettua l'eliminazione dei tubi di tipo Nesting considerando le dipendenze (foriegn key) con le altre tabelle del database
                    IActcutNestingTubeManager nestingTubeManagerUI = ActcutNestingTubeManager.Create();
                    context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                    // The cast to the concrete Transaction type is needed because the debug
                    // cleanup below passes this same object on as an ITransaction.
                    Transaction = (Transaction)context.CreateTransaction();
                    // Only the debug overload fills deleteNestingTubeResult; otherwise it stays
                    // null and the cleanup block below is skipped.
                    if (bIsAppliDebug)
                        nestingTubeManagerUI.DeleteNestingTube(Transaction, entityNestingTubeList, false, ref deleteNestingTubeResult, ref errorMessageList);
                    else
                        nestingTubeManagerUI.DeleteNestingTube(Transaction, entityNestingTubeList, false, ref errorMessageList);

                    // Saves the nesting deletion before the debug cleanup, which reuses this
                    // context and transaction and saves again once per reference tube.
                    Transaction.Save();

                    if (bIsAppliDebug && deleteNestingTubeResult != null)
                    {
                        // The && short-circuits: if reference tube deletion returns false, bResult
                        // becomes false and DeleteBarVoidFromList is never called. For example,
                        // false && DeleteBarVoidFromList(...) skips the bar cleanup.
                        if (deleteNestingTubeResult.ToProduceReferenceTubeEntityList != null)
                            bResultRestoreToCutNesting = bResultRestoreToCutNesting && DeleteReferenceTubeFromList(context, Transaction, deleteNestingTubeResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList());
                        //Bar tipo Void creati per automatismi, non sono eliminati nella DeleteReferenceTube perchè non hanno il campo IS_PRODUCED = 1, sono stati creati solo per il reporting nel workshop document
                        //Bisogna cancellarli singolarmente
                        if (deleteNestingTubeResult.BarEntityList != null)
                            bResultRestoreToCutNesting = bResultRestoreToCutNesting && DeleteBarVoidFromList(context, deleteNestingTubeResult.BarEntityList.Select(bar => bar.Id32).ToList());
                    }

                    // Error messages from the delete are reported, and the completion message gets
                    // the translated error word inserted before strErrorMessage.
                    if (errorMessageList != null && errorMessageList.Count > 0)
                    {
                        sbError = BuildAutoToolingMessage(errorMessageList);
                        RaiseSolrozoCAMError(sbError.ToString());
                        RaiseSolrozoMessageEvent(TradWord("OPERAZIONE COMPLETATA") + ": " + TradWord("ERRORE") + ": " + strErrorMessage);
                        bResultRestoreToCutNesting = false;
                    }
                    else
                        RaiseSolrozoMessageEvent(TradWord("OPERAZIONE COMPLETATA") + ": " + strErrorMessage);
                }
                else
                    RaiseSolrozoMessageEvent(strErrorMessage + ": " + TradWord("nessuna eliminazione necessaria."));
            }

            return bResultRestoreToCutNesting;
        }

        /// <summary>
        /// Deletes, with cascade, each listed bar whose FOREIGNKEY_BAR_FIELD value is 0, skipping
        /// ids that resolve to no entity. An empty list returns true. The first exception ends the
        /// loop, so later ids are not processed, and the method returns false.
        /// </summary>
        bool DeleteBarVoidFromList(IContext context, List<int> barIdList)
        {
            bool bRes = true;
            try
            {
                foreach (int barIdToDelete in barIdList)
                {
                    IEntity barToDelete = context.EntityManager.GetEntity(barIdToDelete, FOREIGNKEY_BAR);
                    // The negated inequality means the bar is deleted only when the field equals
                    // 0.
                    if (barToDelete != null && !(barToDelete.GetFieldValueAsInt(FOREIGNKEY_BAR_FIELD) != 0))
                        barToDelete.DeleteCascaded();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DeleteBarVoidFromList: ");
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Works in two passes. The first maps each listed reference tube whose
        /// FOREIGNKEY_REFTUBE_BARH value is 0 to its ID_TT value. The second loads those dependent
        /// entities, deletes each through ReferenceTubeHelper and saves after each one, so a single
        /// failed save is undone and skipped without stopping the rest.
        /// </summary>
        private bool DeleteReferenceTubeFromList(IContext context, ITransaction transaction, List<int> referenceTubeIdList)
        {
            bool bRes = true;
            try
            {
                List<int> referenceTubeDependentIdList = new List<int>();
                foreach (int referenceTubeIdToDelete in referenceTubeIdList)
                {
                    IEntity referenceTubeToDelete = context.EntityManager.GetEntity(referenceTubeIdToDelete, REFERENCE_TUBE_NAME);
                    // The field is read as a long here, while the bar check reads its field as an
                    // int.
                    if (referenceTubeToDelete != null && !(referenceTubeToDelete.GetFieldValueAsLong(FOREIGNKEY_REFTUBE_BARH) != 0))
                        referenceTubeDependentIdList.Add(referenceTubeToDelete.GetFieldValueAsInt("ID_TT"));
                }

                foreach (int referenceTubeDependentIdToDelete in referenceTubeDependentIdList)
                {
                    // The string "ID_TT" is used here as the entity type, after being used above
                    // as the field name holding the id.
                    IEntity referenceTubeDependentToDelete = context.EntityManager.GetEntity(referenceTubeDependentIdToDelete, "ID_TT");
                    if (referenceTubeDependentToDelete != null)
                    {
                        ReferenceTubeHelper.DeleteReferenceTube(transaction, referenceTubeDependentToDelete);
                        try
                        {
                            // Saving per tube limits a failure to that tube. Saving once at the
                            // end would let one bad tube fail the whole batch.
                            transaction.Save();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, string.Format("DeleteReferenceTubeFromList: impossibile salvare il tubo {0} di tipo dependent, viene saltato", referenceTubeDependentToDelete.Id32), "", false);
                            //La transazione fallisce nel caso in cui si tenti di lavorare su un tubo in attesa di essere eliminato (deleted = 2)
                            //presente nella tabella Tube_Unload. Non ha senso cancellare questo tipo di tubi in quanto lo vedremmo rientrare comunque con l'Unload.
                            //Cancelliamo la transazione e passiamo al tubo successivo
                            transaction.ResetDeletedEntity();
                            // Clearing both pending deletions and pending modifications keeps the
                            // failed tube's changes out of the next tube's Save.
                            transaction.ResetModifiedEntity();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers lookup and field read errors. Save errors are handled
                // inside the loop and do not make the method return false.
                Log.WriteLog(ex, "DeleteReferenceTubeFromList: ");
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Returns null, not an empty list, when the engine is null or has no nesting tubes, so
        /// callers must check for null. The engine is passed by ref so the caller keeps the engine
        /// the three queries produce.
        /// </summary>
        List<IEntity> CompareTube(ref INestingTubeEngine nestingTubeEngine, string strErrorMessage)
        {
            List<IEntity> compareTubeDifferenceList = null;

            GetTubeEngine(ref nestingTubeEngine, "COMPARE_TUBE_1", strErrorMessage);
            GetTubeEngine(ref nestingTubeEngine, "COMPARE_TUBE_2", strErrorMessage);
            GetTubeEngine(ref nestingTubeEngine, "COMPARE_TUBE_3", strErrorMessage);

            if (nestingTubeEngine != null)
            {
                if (nestingTubeEngine.NestingTubeList?.Count() > 0)
                {
                    compareTubeDifferenceList = new List<IEntity>();
                    foreach (INestingTube nestingTube in nestingTubeEngine.NestingTubeList)
                    {
                        compareTubeDifferenceList.Add(nestingTube.NestingTubeEntity);
                    }
                }
            }

            return compareTubeDifferenceList;
        }

        /// <summary>
        /// Returns false for a null or empty input and creates the output list if it is null. For
        /// each tube, the file name comes from DefaultValue. A tube whose document generation fails
        /// is skipped, and the method still returns true. For example, if one of three tubes fails,
        /// the result is true with two file names added.
        /// </summary>
        bool GenerateNestingTubeWorkshopDocument(IContext context, string strPath, IEnumerable<IEntity> nestingTubeEntityList, ref List<string> bradavanFilesGenerated)
        {
            if (nestingTubeEntityList == null || nestingTubeEntityList.Count() == 0)
                return false;
            if (bradavanFilesGenerated == null)
                bradavanFilesGenerated = new List<string>();

            try
            {
                IActcutWorkshopDocumentTubeManager workshopDocumentTubeManager = ActcutWorkshopDocumentTubeManager.Create();
                foreach (IEntity nestingTubeEntity in nestingTubeEntityList)
                {
                    string strFileName = nestingTubeEntity.DefaultValue;
                    ClearNestings(context, nestingTubeEntity.Id32, strPath, strFileName);
                    if (workshopDocumentTubeManager.GenerateNestingTubeWorkshopDocument(context, nestingTubeEntity) == false)
                    {
                        //Problema nella generazione dei documenti per alcuni tubi, ma non fermo il programma
                        continue;
                    }
                    workshopDocumentTubeManager.ExtractNestingWorkshopDocumentAsPdf(context, nestingTubeEntity, strPath, strFileName);

                    // Success is judged by the PDF existing on disk, not by the extract call, so
                    // only files actually written are recorded.
                    if (File.Exists(Path.Combine(strPath, strFileName + ".pdf")))
                    {
                        //Se il file è stato correttamente creato ed esportato in pdf viene aggiunto alla lista dei file generati
                        bradavanFilesGenerated.Add(strFileName + ".pdf");
                    }
                }
            }
            catch (IOException ex)
            {
                Log.WriteLog(ex, string.Format("GenerateNestingTubeWorkshopDocument"));
                return false;
            }
            return true;
        }
    }
}
