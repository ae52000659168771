/*
 * Deletes the tube nestings found for one guide, then cleans up the reference tubes and bars that
 * the deletion reports, and also gathers nesting entities and builds workshop PDFs.
 * DeleteNestingCore restores the nesting and fills one shared engine through ExportNestingTubes.
 * It passes the engine's entities to the Actcut manager inside a transaction and saves it. When
 * generatePdf is set, it hands the returned id lists to DeleteReferenceTubes and DeleteBars and
 * folds their outcomes into a single boolean. GenerateWorkshopDocuments purges model files for
 * each cross section, extracts its PDF and records the file names it finds on disk.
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




namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// Classe utilitaire dans le gestionnaire de tubes
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region Méthodes

        #region Méthodes Privées

        /// <summary>
        /// Suppression des calages tube.
        /// </summary>
        private bool DeleteNestingCore(string calageGuide, bool generatePdf)
        {
            // Starts true and is only lowered: cleanup outcomes are combined with &=, and any
            // reported error forces false. If no nesting tube is found, the method returns true
            // without deleting anything.
            bool result = true;
            // Passed by ref so each ExportNestingTubes call can assign or fill the same reference;
            // if none assigns it, the null check below skips all deletion.
            INestingTubeEngine nestingTubeEngine = null;
            // The nesting is restored to its to-cut state before the engine is filled, and
            // ExportNestingTubes is called three times with the same guide and one shared engine reference.
            RestoreToCutNesting(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), calageGuide);
            ExportNestingTubes(ref nestingTubeEngine, "14112", calageGuide);
            ExportNestingTubes(ref nestingTubeEngine, "14108", calageGuide);
            ExportNestingTubes(ref nestingTubeEngine, "14110", calageGuide);

            // With a null list, ?.Count() gives null and null > 0 is false, so a null list and an
            // empty list both fall through to return true.
            if (nestingTubeEngine != null && nestingTubeEngine.NestingTubeList?.Count() > 0)
            {
                // Only the underlying entities go to the Actcut manager, not the INestingTube
                // wrappers.
                List<IEntity> nestingTubeList = new List<IEntity>();
                foreach (INestingTube nestingTube in nestingTubeEngine.NestingTubeList)
                {
                    nestingTubeList.Add(nestingTube.NestingTubeEntity);
                }

                if (nestingTubeList?.Count > 0)
                {
                    IActcutNestingTubeManager actcutNestingTubeManager = ActcutNestingTubeManager.Create();

                    IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                    // The same transaction is used for the nesting deletion and later by
                    // DeleteReferenceTubes, which saves it again once per cross section.
                    Transaction transaction = (Transaction)context.CreateTransaction();

                    DeleteNestingTubeResult deleteNestingTubeResult = null;
                    IErrorMessageList errorMessageList = null;
                    // Only the overload taking a DeleteNestingTubeResult reports the produced
                    // reference tubes and bars, so the cleanup below has lists to work on only
                    // when generatePdf is true.
                    if (generatePdf)
                    {
                        actcutNestingTubeManager.DeleteNestingTube(transaction, nestingTubeList, false, ref deleteNestingTubeResult, ref errorMessageList);
                    }
                    else
                    {
                        actcutNestingTubeManager.DeleteNestingTube(transaction, nestingTubeList, false, ref errorMessageList);
                    }
                    // Persists the nesting deletion before any reference tube or bar is removed;
                    // an exception here is not caught and leaves the method.
                    transaction.Save();

                    // En premier lieu supprimer les objets : les barres, les profils métiers
                    if (generatePdf)
                    {
                        if (deleteNestingTubeResult != null)
                        {
                            if (deleteNestingTubeResult.ToProduceReferenceTubeEntityList != null)
                            {
                                // Reference tubes are cleaned before bars, each identified by its
                                // Id32.
                                result &= DeleteReferenceTubes(context, transaction, deleteNestingTubeResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList());
                            }
                            if (deleteNestingTubeResult.BarEntityList != null)
                            {
                                result &= DeleteBars(context, deleteNestingTubeResult.BarEntityList.Select(bar => bar.Id32).ToList());
                            }
                        }
                    }

                    // Errors are checked after the cleanup, so cleanup still runs when the
                    // deletion reported errors, and the result is then false whatever the cleanup
                    // returned.
                    if (errorMessageList != null && errorMessageList.Count > 0)
                    {
                        StringBuilder errorMessages = GroupErrorMessages(errorMessageList);
                        RaiseSolrozoCAMError(errorMessages.ToString());
                        RaiseSolrozoMessageEvent(Traduction.TradWord("14461") + "14541" + Traduction.TradWord("14351") + "14541" + calageGuide);
                        result = false;
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(Traduction.TradWord("14461") + "14541" + calageGuide);
                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent(calageGuide + "14541" + Traduction.TradWord("14423"));
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression des bars.
        /// </summary>
        private bool DeleteBars(IContext context, List<int> barIdList)
        {
            // One try surrounds the whole loop: the first exception stops the remaining ids, is
            // logged and gives false, while bars already deleted stay deleted.
            bool result = true;
            try
            {
                foreach (int id32 in barIdList)
                {
                    // Ids whose entity is not found are skipped silently.
                    IEntity familyMaterialEntity = context.EntityManager.GetEntity(id32, "14199");
                    if (familyMaterialEntity != null)
                    {
                        // Only entities whose integer field is zero are deleted. For example, with
                        // values 0, 2 and 0, the first and third are deleted and the second is
                        // kept.
                        if (familyMaterialEntity.GetFieldValueAsInt("14211") != 0)
                        {
                            continue;
                        }
                        // No transaction is passed or saved in this method, unlike in
                        // DeleteReferenceTubes.
                        familyMaterialEntity.DeleteCascaded();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "14163");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Suppression PRT.
        /// </summary>
        private bool DeleteReferenceTubes(IContext context, ITransaction transaction, List<int> id32_List)
        {
            bool result = true;
            try
            {
                // First pass: each reference tube id is mapped to the integer in its linked field.
                // Duplicates are not removed, so a cross section shared by two tubes is processed
                // twice.
                List<int> crossSectionIdList = new List<int>();
                foreach (int id32 in id32_List)
                {
                    IEntity reftubeneEntity = context.EntityManager.GetEntity(id32, "14199");
                    if (reftubeneEntity != null)
                    {
                        crossSectionIdList.Add(reftubeneEntity.GetFieldValueAsInt("14234"));
                    }
                }

                foreach (int id32 in crossSectionIdList)
                {
                    IEntity crossSectionEntity = context.EntityManager.GetEntity(id32, "14234");
                    if (crossSectionEntity == null)
                    {
                        continue;
                    }

                    // Each cross section is deleted and saved on its own, so a failed save does
                    // not undo earlier ones.
                    ReferenceTubeHelper.DeleteReferenceTube(transaction, crossSectionEntity);

                    try
                    {
                        transaction.Save();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, string.Format("14198", crossSectionEntity.Id32));
                        // After a failed save, the transaction's pending deleted and modified
                        // entities are reset and the loop continues with the next id, with result
                        // set to false.
                        transaction.ResetDeletedEntity();
                        transaction.ResetModifiedEntity();
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner save, such as lookups; these stop the
                // remaining loop.
                Log.WriteLog(ex, "14395");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Récupérer des objets traités en métier.
        /// </summary>
        private List<IEntity> GetNestingTubeEntities(ref INestingTubeEngine nestingTubeEngine, string calageGuide)
        {
            // Returns null rather than an empty list when the engine is null or empty, so callers
            // must check. The engine comes back to the caller through ref.
            List<IEntity> nestingTubeEntityList = null;
            ExportNestingTubes(ref nestingTubeEngine, "14600", calageGuide);
            ExportNestingTubes(ref nestingTubeEngine, "14170", calageGuide);
            ExportNestingTubes(ref nestingTubeEngine, "14185", calageGuide);
            if (nestingTubeEngine != null && nestingTubeEngine.NestingTubeList?.Count() > 0)
            {
                nestingTubeEntityList = new List<IEntity>();
                foreach (INestingTube nestingTube in nestingTubeEngine.NestingTubeList)
                {
                    nestingTubeEntityList.Add(nestingTube.NestingTubeEntity);
                }
            }

            return nestingTubeEntityList;
        }

        /// <summary>
        /// Générer la fiche professionnelle.
        /// </summary>
        private bool GenerateWorkshopDocuments(IContext context, string productionApp, IEnumerable<IEntity> crossSectionEntityList, ref List<string> workshopDocumentName_List)
        {
            // A null or empty sequence returns false and leaves workshopDocumentName_List
            // untouched.
            if (crossSectionEntityList == null || crossSectionEntityList.Count() == 0)
            {
                return false;
            }

            // Existing names are kept and new ones appended.
            if (workshopDocumentName_List == null)
            {
                workshopDocumentName_List = new List<string>();
            }

            try
            {
                IActcutWorkshopDocumentTubeManager actcutWorkshopDocumentTubeManager = ActcutWorkshopDocumentTubeManager.Create();

                foreach (IEntity crossSectionEntity in crossSectionEntityList)
                {
                    int crosssection_id32 = crossSectionEntity.Id32;

                    // Générer la fiche
                    string referenceTubeName = crossSectionEntity.DefaultValue;
                    // PurgeModelFiles runs for every cross section, even one whose workshop document is not
                    // generated afterwards.
                    PurgeModelFiles(context, crosssection_id32, productionApp, referenceTubeName);

                    // Extraire le pdf
                    if (actcutWorkshopDocumentTubeManager.GenerateNestingTubeWorkshopDocument(context, crossSectionEntity))
                    {
                        actcutWorkshopDocumentTubeManager.ExtractNestingWorkshopDocumentAsPdf(context, crossSectionEntity, productionApp, referenceTubeName);
                        // Only PDFs present at productionApp are listed, by file name without
                        // folder. For example, a name of T1 checks Path.Combine(productionApp,
                        // "T1.pdf") and adds "T1.pdf".
                        if (File.Exists(Path.Combine(productionApp, referenceTubeName + ".pdf")))
                        {
                            workshopDocumentName_List.Add(referenceTubeName + ".pdf");
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught; other exceptions propagate. Names added before the
                // failure stay in the list.
                Log.WriteLog(ex, "14255");
                return false;
            }

            // True even when no PDF was generated or found.
            return true;
        }

        #endregion

        #endregion
    }
}
