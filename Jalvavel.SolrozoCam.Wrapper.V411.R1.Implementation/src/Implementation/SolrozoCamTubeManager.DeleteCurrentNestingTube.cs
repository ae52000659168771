/*
 * Removes a group's tube nesting and produces workshop PDFs for nesting tubes. The delete path
 * first restores the cut-plan display and then loads the nesting through LoadNestingTubes. It
 * deletes every nesting tube entity in one transaction and, when asked, follows the deletion
 * result to remove produced references and non-joinable cut bars. The report path generates a
 * workshop document for each nesting tube, clears the old files and WORKSHOP_DOCUMENT rows for it,
 * extracts a PDF and records its file name. Failures are logged through Log.WriteLog and reported
 * as false returns or raised CAM errors.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V411.R1;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Fonctions d'interopérabilité des barres
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {

        #region Nesting d'une plaque - public

        /// <summary>
        /// Suppression du nesting de barres en cours (suppression barres, wojs, workshops)
        /// </summary>
        /// <param name="groupPath">Chemin du groupe sur lequel est positionné le nesting des barres</param>
        /// <param name="deleteReferences">Supprime également les références produites et les barres coupées associées au nesting</param>
        /// <returns></returns>
        private bool DeleteCurrentNestingTube(string groupPath, bool deleteReferences)
        {
            // Starts true and is combined with & so that any failing cleanup step turns it false;
            // it stays true when the group has no nesting.
            bool lb_return = true;
            Actcut.TubeNestingManager.INestingTubeEngine planCoupeTube = null;
            Wpm.Implement.Manager.IContext context = null;
            Wpm.Implement.Manager.Transaction transaction = null;
            global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errors = null;
            // Only the overload used when deleteReferences is set fills this. Its entities' Id32
            // values drive the follow-up cleanup of references and cut bars.
            Actcut.TubeModelManager.DeleteNestingTubeResult deletedResult = null;
            System.Text.StringBuilder builder;

            //Restaure l'affichage du plan de coupe à l'original
            RestoreToCutNesting(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), groupPath);

            // planCoupeTube is filled by reference; a null plan or an empty tube list leads to the
            // "No nesting" message at the end.
            LoadNestingTubes(ref planCoupeTube, "Lecture du workshop de nesting", groupPath);

            // The null-conditional makes a null NestingTubeList compare as null > 0, which is
            // false, so it counts as no nesting.
            if (planCoupeTube != null && planCoupeTube.NestingTubeList?.Count() > 0)
            {

                // The deletion API takes entities, so the underlying entity of each nested bar is
                // gathered first.
                List<Wpm.Implement.Manager.IEntity> nestingTubeEntityList = new List<Wpm.Implement.Manager.IEntity>();

                foreach (Actcut.TubeNestingManager.INestingTube bar in planCoupeTube.NestingTubeList)
                {
                    nestingTubeEntityList.Add(bar.NestingTubeEntity);
                }



                if (nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
                {
                    context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                    // The same transaction is passed on to DeleteProduceReferences, which saves it
                    // again once per tube.
                    transaction = (Wpm.Implement.Manager.Transaction)context.CreateTransaction();

                    Actcut.TubeModelManager.IActcutNestingTubeManager nestingTubeManager = Actcut.TubeModelManager.ActcutNestingTubeManager.Create();
                    // Without deleteReferences, no deletion result is requested, so produced
                    // references and cut bars are left in place.
                    if (deleteReferences)
                    {
                        nestingTubeManager.DeleteNestingTube((Wpm.Implement.Manager.ITransaction)transaction, (IEnumerable<Wpm.Implement.Manager.IEntity>)nestingTubeEntityList, false, ref deletedResult, ref errors);
                    }
                    else
                    {
                        nestingTubeManager.DeleteNestingTube((Wpm.Implement.Manager.ITransaction)transaction, (IEnumerable<Wpm.Implement.Manager.IEntity>)nestingTubeEntityList, false, ref errors);
                    }
                    // The nesting deletion is saved before any reference or bar cleanup runs, so a
                    // later cleanup failure only changes the return value.
                    transaction.Save();

                    if (deleteReferences)
                    {
                        if (deletedResult != null)
                        {
                            if (deletedResult?.ToProduceReferenceTubeEntityList != null)
                            {
                                // The non-short-circuit & still evaluates the call when lb_return
                                // is already false, so each cleanup step runs regardless of
                                // earlier results.
                                lb_return = lb_return & DeleteProduceReferences(context, transaction, deletedResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList());
                            }

                            if (deletedResult.BarEntityList != null)
                            {
                                lb_return = lb_return & DeleteCutTubes(context, deletedResult.BarEntityList.Select(bar => bar.Id32).ToList());
                            }

                        }

                    }

                }

                // Only DeleteNestingTube can fill errors. Any entry makes the method return false
                // even though the transaction was already saved.
                if (errors != null && errors.Count > 0)
                {
                    // All messages are merged into one string and raised as a single CAM error.
                    builder = CreateGroupedErrorMessage(errors);
                    RaiseSolrozoCAMError(builder.ToString());
                    RaiseSolrozoMessageEvent($"{Traduction.TradWord("DeleteNesting")} {Traduction.TradWord("OK")} {groupPath}");
                    lb_return = false;
                }
                else
                {
                    RaiseSolrozoMessageEvent($"{Traduction.TradWord("DeleteNesting")} {groupPath}");
                }
            }
            else
            {
                // Reached when the plan is null or holds no bar; the method then returns true.
                RaiseSolrozoMessageEvent($"{groupPath} {Traduction.TradWord("No nesting")}");
            }

            return lb_return;
        }

        /// <summary>
        /// Nettoie les barres associées à un nesting
        /// </summary>
        /// <param name="context"></param>
        /// <param name="wojsList"></param>
        /// <returns></returns>
        private bool DeleteCutTubes(Wpm.Implement.Manager.IContext context, List<int> wojsList)
        {
            // The try wraps the whole loop, so the first exception stops the remaining bars while
            // the bars already deleted stay deleted.
            bool lb_return = true;
            try
            {
                foreach (int wojId in wojsList)
                {
                    // Ids for which GetEntity returns null are skipped without affecting the
                    // result.
                    Wpm.Implement.Manager.IEntity bar = context.EntityManager.GetEntity(wojId, "BAR");

                    if (bar != null)
                    {

                        // The double negation reduces to BAR_JOINABLE == 0. Only those bars are
                        // deleted with cascade, and any nonzero value keeps the bar.
                        if (!(bar.GetFieldValueAsInt("BAR_JOINABLE") != 0))
                        {
                            bar.DeleteCascaded();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Suppression barres ", "", false);
                lb_return = false;
            }

            return lb_return;
        }

        /// <summary>
        /// Supprime les entités produites associées aux barres
        /// </summary>
        /// <param name="context"></param>
        /// <param name="transaction"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool DeleteProduceReferences(Wpm.Implement.Manager.IContext context, Wpm.Implement.Manager.ITransaction transaction, List<int> list)
        {
            bool lb_return = true;
            try
            {
                // A first pass gathers the bar id of each produced part, and a second pass deletes
                // them. For example, parts 10 and 11 that both point to bar 7 give [7, 7].
                // Duplicates are not removed, so bar 7 is processed twice.
                List<int> list_TubeReferences = new List<int>();     //Liste des codes tubes des chutes produites


                foreach (int jmj in list)
                {
                    Wpm.Implement.Manager.IEntity prt = context.EntityManager.GetEntity(jmj, "PRT");

                    if (prt != null)
                    {
                        list_TubeReferences.Add(prt.GetFieldValueAsInt("PRT_BAR_ID"));
                    }
                }

                // Bar ids that no longer resolve to a "BAR" entity are skipped.
                foreach (int tubeToDelete in list_TubeReferences)
                {
                    Wpm.Implement.Manager.IEntity tube = context.EntityManager.GetEntity(tubeToDelete, "BAR");

                    if (tube != null)
                    {

                        //Supprime les références de wojs des produits issus des barres
                        Actcut.TubeModelManager.ReferenceTubeHelper.DeleteReferenceTube(transaction, tube);
                        
                        try
                        {
                            // Each tube reference is saved on its own. One failed save is logged,
                            // its pending changes are dropped and the method fails, and the loop
                            // goes on with the next tube.
                            transaction.Save();
                        }
                        catch (Exception saveException)
                        {
                            //Annule les modifications en attente de la transaction
                            Log.WriteLog(saveException, $"Suppression référence {tube.Id32}", "", false);

                            // Clearing the pending modified and deleted entities keeps the next
                            // tube's Save from retrying the failed changes.
                            transaction.ResetModifiedEntity();

                            transaction.ResetDeletedEntity();
                            lb_return = false;
                        }
                        

                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from GetEntity, field reads or DeleteReferenceTube land here and end
                // the method for all remaining tubes.
                Log.WriteLog(e, "Suppression position barres chutes", "", false);
                lb_return = false;
            }

            return lb_return;
        }

        /// <summary>
        /// Retourne les entités des barres du nesting d'un groupe
        /// </summary>
        /// <param name="nestingPlan">Retourne le plan trouvé (null sinon)</param>
        /// <param name="groupPath">Chemin de groupe du nesting</param>
        /// <returns>Liste des entités des barres (null si aucun nesting)</returns>
        private List<Wpm.Implement.Manager.IEntity> GetNestingTubeEntityList(ref Actcut.TubeNestingManager.INestingTubeEngine nestingPlan, string groupPath)
        {
            // Stays null, not empty, when there is no nesting. nestingPlan is still set by
            // reference, so callers can tell "no plan" from "plan without bars".
            List<Wpm.Implement.Manager.IEntity> nestingTubeEntityList = null;

            LoadNestingTubes(ref nestingPlan, "Lecture du workshop de nesting tube", groupPath);

            // Both null-conditionals make a null plan or a null tube list fall through to the null
            // return.
            if (nestingPlan?.NestingTubeList?.Count() > 0)
            {
                nestingTubeEntityList = new List<Wpm.Implement.Manager.IEntity>();

                foreach (Actcut.TubeNestingManager.INestingTube tube in nestingPlan.NestingTubeList)
                {
                    nestingTubeEntityList.Add(tube.NestingTubeEntity);
                }
            }

            return nestingTubeEntityList;
        }

        #endregion

        #region génération des workshops tube

        /// <summary>
        /// Génère les workshops
        /// </summary>
        /// <param name="context"></param>
        /// <param name="pdfOutputPath"></param>
        /// <param name="nestingTubeEntityList"></param>
        /// <param name="generatedFiles"></param>
        /// <returns></returns>
        private bool GenerateReports(Wpm.Implement.Manager.IContext context,
            string pdfOutputPath,
            IEnumerable<Wpm.Implement.Manager.IEntity> nestingTubeEntityList,
            ref List<string> generatedFiles)
        {
              
            // A null or empty sequence returns false before any document manager is created.
            // Count() enumerates the sequence once more than the loop below.
            if (nestingTubeEntityList == null || nestingTubeEntityList.Count() == 0)
            {
                return false;
            }

            // A caller may pass null. An existing list is kept and appended to, so earlier names
            // remain.
            if (generatedFiles == null)
            {
                generatedFiles = new List<string>();
            }

            try
            {
                Actcut.TubeModelManager.IActcutWorkshopDocumentTubeManager oActWkShpDocMngr = Actcut.TubeModelManager.ActcutWorkshopDocumentTubeManager.Create();
                string nestingPlan = null;



                foreach (Wpm.Implement.Manager.IEntity nestingTubeEntity in nestingTubeEntityList)
                {
                    // Entities whose document generation returns false are skipped and do not
                    // change the return value.
                    if (oActWkShpDocMngr.GenerateNestingTubeWorkshopDocument(context, nestingTubeEntity))
                    {
                        // DefaultValue is the base file name. For example, "N12" clears files
                        // matching "N12@.*" and then expects "N12.pdf" in pdfOutputPath.
                        nestingPlan = nestingTubeEntity.DefaultValue;
                        // Runs before extraction because it also creates the output folder when it
                        // is missing, and it removes the old WORKSHOP_DOCUMENT rows for this
                        // nesting.
                        ManagePdfFileForWorkShop(context, nestingTubeEntity.Id32, pdfOutputPath, nestingPlan);

                        oActWkShpDocMngr.ExtractNestingWorkshopDocumentAsPdf(context, nestingTubeEntity, pdfOutputPath, nestingPlan);

                        // Only the bare file name is recorded, and only when the PDF exists after
                        // extraction.
                        if (System.IO.File.Exists(System.IO.Path.Combine(pdfOutputPath, nestingPlan + ".pdf")))
                        {
                            generatedFiles.Add(nestingPlan + ".pdf");
                        }
                    }
                }
            }
            catch (System.IO.IOException e)
            {
                // Only IOException is caught here; any other exception propagates to the caller.
                Log.WriteLog(e, "Erreur de génération des workshops", "", false);
                return false;
            }

            // Returns true even when no PDF was produced for any entity.
            return true;
        }

        /// <summary>
        /// Supprime les workshops associés à un nesting et les documents enregistrés pour ce nesting
        /// </summary>
        /// <param name="context"></param>
        /// <param name="nestingTubeId"></param>
        /// <param name="workshopFolder"></param>
        /// <param name="nestingPlanName"></param>
        private void ManagePdfFileForWorkShop(Wpm.Implement.Manager.IContext context, int nestingTubeId, string workshopFolder, string nestingPlanName)
        {
            if (System.IO.Directory.Exists(workshopFolder))
            {
                // Matches names made of the plan name followed by "@." and any extension.
                foreach (string path in System.IO.Directory.EnumerateFiles(workshopFolder, nestingPlanName + "@.*"))
                {
                    // A file that cannot be deleted is ignored and the loop continues.
                    try { System.IO.File.Delete(path); } catch { }
                }
            }
            else
            {
                // Creating the folder gives the later PDF extraction a target directory.
                System.IO.Directory.CreateDirectory(workshopFolder);
            }

            // Selects the documents whose WORKSHOP_DOCUMENT_NESTING field equals the nesting tube
            // id.
            Wpm.Implement.Manager.IEntityList documentList = context.EntityManager.GetEntityList("WORKSHOP_DOCUMENT", "WORKSHOP_DOCUMENT_NESTING", Wpm.Schema.Kernel.ConditionOperator.Equal, nestingTubeId);
            documentList.Fill(false);

            try
            {
                // A failing Delete stops the remaining deletions. The error is logged and raised,
                // but the method is void, so the caller carries on.
                foreach (Wpm.Implement.Manager.IEntity document in (IEnumerable<Wpm.Implement.Manager.IEntity>)documentList)
                {
                    document.Delete();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Suppression des documents workshop", "", false);
                RaiseSolrozoCAMError("Erreur de suppression des documents workshop : " + e.Message);
            }
        }

        #endregion

    }
}
