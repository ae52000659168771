using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Actcut.TubeModelManagerUI;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Solrozo.BaseUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.V403.R1;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Gestionnaire des profilés
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region Private Methods

        /// <summary>
        /// Suppression d'un Calepinage de profilés dans une affaire
        /// </summary>
        /// <param name="cadFileName">Fichier au format CAD (DWG ou DXF)</param>
        /// <param name="deleteLinkedObjects">Supprimer les profilés de référence et les barres liés</param>
        /// <returns></returns>
        private bool DoDeleteNestingTube(string cadFileName, bool deleteLinkedObjects)
        {
            bool result = true;

            //Récupération du calepinage dans le document Cad
            INestingTubeEngine iNestingTube = null;
            // Reading fills iNestingTube through the ref parameter and may leave it null; the
            // method name is passed along for error reporting.
            TryReadNestingTubeOnCad(ref iNestingTube, nameof(DoDeleteNestingTube), cadFileName);

            // récupération de la collection de profilés
            if (iNestingTube != null && iNestingTube.NestingTubeList?.Count() > 0)
            {
                //Liste des entites lié aux feuillets
                List<IEntity> entityToDeleteList = new List<IEntity>();
                foreach (var nestingTube in iNestingTube.NestingTubeList)
                {
                    entityToDeleteList.Add(nestingTube.NestingTubeEntity);
                }

                //Suppression des calepinages
                if (entityToDeleteList != null && entityToDeleteList.Count > 0)
                {
                    //Mise à jour Actcut du feuillet
                    IActcutNestingTubeManager nestingTubeManager = ActcutNestingTubeManager.Create();
                    IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                    DeleteNestingTubeResult deleteNestingTubeResult = null;
                    ITransaction transaction = (ITransaction)context.CreateTransaction();
                    IErrorMessageList errorMessageList = null;

                    if (deleteLinkedObjects)
                    {
                        // Only this overload fills deleteNestingTubeResult; the other overload
                        // leaves it null, so the linked-object cleanup further down runs only when
                        // deleteLinkedObjects is true.
                        nestingTubeManager.DeleteNestingTube(transaction, entityToDeleteList, false, ref deleteNestingTubeResult, ref errorMessageList);
                    }
                    else
                    {
                        nestingTubeManager.DeleteNestingTube(transaction, entityToDeleteList, false, ref errorMessageList);
                    }
                    // The nesting deletion is saved before the linked reference tubes and bars are
                    // handled, so a failure in that cleanup never rolls back the removed nestings.
                    transaction.Save();

                    //Supprime ou replace les objets lié
                    if (deleteLinkedObjects && deleteNestingTubeResult != null)
                    {
                        if (deleteNestingTubeResult.ToProduceReferenceTubeEntityList != null)
                        {
                            // The combined result is turned false by a failed cleanup, but the
                            // remaining cleanup steps still run.
                            result &= DeleteReferenceTubeAssociatedWithTube(context, transaction, deleteNestingTubeResult.ToProduceReferenceTubeEntityList?.Select(prt => prt.Id32).ToList());
                        }

                        if (deleteNestingTubeResult.BarEntityList != null)
                        {
                            result &= DeleteBarCopyForCancelNesting(context, deleteNestingTubeResult.BarEntityList?.Select(bar => bar.Id32).ToList());
                        }
                    }

                    if (errorMessageList != null && errorMessageList.Count > 0)
                    {
                        StringBuilder errors = GetErrorMessageText(errorMessageList);
                        RaiseSolrozoCAMError(errors.ToString());
                        result = false;
                        // Errors from the deletion turn the result false even when every
                        // linked-object cleanup succeeded.
                        RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("calcul_nesting_delete") + StringOutilsManager.CarriageReturn + ValvoNia.Base.Traduction.TradWord("nesting_delete_with_errors") + StringOutilsManager.CarriageReturn + cadFileName);
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord("calcul_nesting_delete") + StringOutilsManager.CarriageReturn + cadFileName);
                    }
                }
                else
                {
                    // This branch is reached only when every nesting has been read but the list of
                    // entities to delete is still empty. When no nesting is read at all, the same
                    // message is raised and the method returns true.
                    RaiseSolrozoMessageEvent(cadFileName + StringOutilsManager.CarriageReturn + ValvoNia.Base.Traduction.TradWord("dwg_does_not_contain_tube_nesting"));
                }
            }
            else
            {
                RaiseSolrozoMessageEvent(cadFileName + StringOutilsManager.CarriageReturn + ValvoNia.Base.Traduction.TradWord("dwg_does_not_contain_tube_nesting"));
            }

            return result;
        }
        private bool DeleteBarCopyForCancelNesting(IContext context, List<int> barEntityIds)
        {
            bool result = true;
            // One exception stops the loop, so the bars after the failing one are not deleted, and
            // the whole call reports false.
            try
            {
                foreach (int eId in barEntityIds)
                {
                    IEntity entity = context.EntityManager.GetEntity(eId, StaticValues.TubeEntityType);
                    // Bars whose IsPickedFromPivff field reads anything other than 0 are kept;
                    // only the other bars are deleted with their cascade.
                    if (entity != null && entity.GetFieldValueAsInt(StaticValues.IsPickedFromPivff) == 0)
                    {
                        entity.DeleteCascaded();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, StaticValues.WrapperName, "", false);
                result = false;
            }

            return result;
        }
        private bool DeleteReferenceTubeAssociatedWithTube(IContext context, ITransaction transaction, List<int> refTubeEntityIds)
        {
            bool result = true;
            try
            {
                //Récupération de tous les ids des entités en relation avec le PRT trouvé
                List<int> refTubeEntityCopyToDeleteIds = new List<int>();
                foreach (int eId in refTubeEntityIds)
                {
                    var polyfaceEntity = context.EntityManager.GetEntity(eId, StaticValues.PolyFace);
                    if (polyfaceEntity != null)
                    {
                        // The polyface entity holds the id of the reference tube copy in this
                        // field; a polyface that is not found is skipped.
                        refTubeEntityCopyToDeleteIds.Add(polyfaceEntity.GetFieldValueAsInt(StaticValues.ReferenceTubeEntityType));
                    }
                }

                //Suppression de toutes les entités calées Copy
                foreach (int eId in refTubeEntityCopyToDeleteIds)
                {
                    IEntity entity = context.EntityManager.GetEntity(eId, StaticValues.ReferenceTubeEntityType);
                    if (entity != null)
                    {
                        // Each reference tube is saved on its own so that one failed save does not
                        // stop the others.
                        ReferenceTubeManager.DeleteReferenceTube(transaction, entity);
                        try
                        {
                            transaction.Save();
                        }
                        catch (System.Exception ex)
                        {
                            Log.WriteLog(ex, string.Format(StaticValues.UnableToSaveRefTube, entity.Id32), "", false);
                            // After a failed save, the pending modified and deleted entities are
                            // cleared so they are not saved again with the next reference tube,
                            // and the result turns false.
                            transaction.ResetModifiedEntity();
                            transaction.ResetDeletedEntity();
                            result = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, StaticValues.WrapperName, "", false);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Récupère les calepinages du document actif
        /// </summary>
        /// <param name="nestingTubeEngine"></param>
        /// <param name="cadFileName"></param>
        /// <returns></returns>
        private List<IEntity> GetNestingTubeEntityList(ref INestingTubeEngine nestingTubeEngine, string cadFileName)
        {
            // Returns null, not an empty list, when the drawing has no tube nesting, so callers
            // have to check for null.
            List<IEntity> nestingTubeEntity = null;
            // The nesting engine that is read goes back to the caller through the ref parameter,
            // even when no entity list is returned.
            TryReadNestingTubeOnCad(ref nestingTubeEngine, nameof(GetNestingTubeEntityList), cadFileName);

            if (nestingTubeEngine?.NestingTubeList?.Count() > 0)
            {
                nestingTubeEntity = new List<IEntity>();
                foreach (var nestingTube in nestingTubeEngine.NestingTubeList)
                {
                    // Execution de l'action sur le calepinage
                    nestingTubeEntity.Add(nestingTube.NestingTubeEntity);
                }
            }

            return nestingTubeEntity;
        }

        /// <summary>
        /// Extraction d'une fiche into ficher PDF
        /// </summary>
        /// <param name="context"></param>
        /// <param name="outputFolder"></param>
        /// <param name="entities"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private bool GeneratePdfFromTubeDrawing(IContext context, string outputFolder, IEnumerable<IEntity> entities, ref List<string> errors)
        {
            string currentSheetName = null;

            // An empty or null set of entities counts as a failure, and errors is then left as it
            // was.
            if (entities == null || entities.Count() == 0)
            {
                return false;
            }

            if (errors == null)
            {
                errors = new List<string>();
            }

            try
            {
                //Action de génération de la fiche en PDF
                IActcutWorkshopDocumentTubeManager actcutWorkshopDocumentTubeManager = ActcutWorkshopDocumentTubeManager.Create();

                foreach (IEntity entity in entities)
                {
                    //Generation de la fiche
                    if (!actcutWorkshopDocumentTubeManager.GenerateNestingTubeWorkshopDocument(context, entity))
                    {
                        // A workshop document that could not be generated is skipped without
                        // recording anything.
                        continue;
                    }

                    //Recherche du noms de la fiche
                    currentSheetName = entity.DefaultValue;


                    //Lancement de l'extraction
                    actcutWorkshopDocumentTubeManager.ExtractNestingWorkshopDocumentAsPdf(context, entity, outputFolder, currentSheetName);

                    //Si fichier generé
                    if (File.Exists(Path.Combine(outputFolder, currentSheetName + ".pdf")))
                    {
                        // The list named errors receives the names of the PDF files that were
                        // actually found on disk, not the failures.
                        errors.Add(currentSheetName + ".pdf");
                    }
                }
            }
            catch (IOException ex)
            {
                Log.WriteLog(ex, "ExtractTubeWorkshopDocumentAsPdf", "", false);
                return false;
            }

            return true;
        }

        #endregion
    }
}
