/*
 * Saves stock plates as inventory items and deletes the nested tubes of a profile, together with
 * what that deletion leaves behind. SavePlateEntity finds or creates the inventory item for a
 * plate and writes its quantities. DeleteNestingTubes restores the profile's nesting, gathers its
 * nesting tubes into one engine and deletes them in a transaction. When asked, it then deletes the
 * produced reference tubes and bars reported by that deletion through DeleteReferenceTubes and
 * DeleteCascadedEntities, which log their exceptions and report failure as a boolean the caller
 * combines. GetNestingTubeEntities gathers the same tubes without deleting them.
 */
using Actcut.SolrozoCAMConstants;
using Actcut.CommonModelManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using ValvoNia.Base.Enums;
using System.Data;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using ValvoNia.Cad;
using Actcut.NestingManager;
using Actcut.SolidIdentifierManager;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region APIs

        /// <summary>
        /// Enregistre une plaque de stock dans l'inventaire.
        /// </summary>
        /// <param name="context">Contexte.</param>
        /// <param name="curStockPlate">Plaque à mettre en stock.</param>
        /// <param name="inventory">Entité d'inventaire.</param>
        private void SavePlateEntity(IContext context, StockPlate curStockPlate, IEntity inventory)
        {
            // Looks for an existing item of this inventory for this plate so that saving the same plate again
            // updates that item instead of adding a second one.
            var xlist = context.EntityManager.GetEntityList(CommonConstants.InventoryItemTableName, InventoryItemConstants.FIELD_INVENTORYREF_ID, ConditionOperator.Equal, inventory.Id32);
            // The list is filled before it is counted and searched below.
            xlist.Fill(false);
            IEntity newStockItem = null;
            if (xlist.Count > 0)
            {
                // When several items of the inventory hold this plate, only the first one is updated.
                newStockItem = xlist.FirstOrDefault(x => x.GetFieldValueAsString("F_85") == curStockPlate.Id.ToString());
            }
            // Reached both when the inventory has no items and when none of them holds this plate;
            // the link to the inventory is set only here, so an existing item keeps its own.
            if (newStockItem == null)
            {
                newStockItem = context.EntityManager.CreateEntity(CommonConstants.InventoryItemTableName);
                newStockItem.SetFieldValue(InventoryItemConstants.FIELD_INVENTORYREF_ID, inventory.Id);
            }
            // Quantities are overwritten, not added: saving a plate with Quantity 5 twice leaves 5
            // on the item, not 10.
            newStockItem.SetFieldValue(InventoryItemConstants.FIELD_ITEM_QUANTITY, curStockPlate.Quantity);
            // The plate id is stored as text so the look-up above can match it by string
            // comparison; for example, id 42 is written and later found as "42".
            newStockItem.SetFieldValue("F_85", curStockPlate.Id.ToString());
            newStockItem.SetFieldValue(InventoryItemConstants.FIELD_USED_QUANTITY, curStockPlate.UsedQuantity);
            // Both an updated item and a new one go through this single save.
            newStockItem.Save();
        }

        /// <summary>
        /// Renseigne l'identifiant de profil de la plaque sur l'entité d'inventaire.
        /// </summary>
        /// <param name="curStockPlate">Plaque de stock</param>
        /// <param name="entityStockedPlate">Entité d'inventaire</param>
        /// <param name="encoder">Encodeur de texte</param>
        private static void SetProfileId(StockPlate curStockPlate, IEntity entityStockedPlate, ValvoNia.Base.Tools.Encoder encoder)
        {
            // A failure while writing the field is only logged, so the item goes on without a
            // profile id and the caller is not told.
            try
            {
                entityStockedPlate.SetFieldValue(InventoryItemConstants.FIELD_LAYOUTUSAGEREFNUMBER, curStockPlate.ProfileId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Failed to insert data", "", false);
            }

        }

        /// <summary>
        /// Supprime un tube de stock déjà utilisé.
        /// </summary>
        /// <param name="profile">Profile du tube.</param>
        /// <param name="useless">Booléen lié à la gestion d'un tube de stock.</param>
        /// <returns>true si la suppression a pu être réalisé sans erreur, false sinon.</returns>
        private bool DeleteNestingTubes(string profile, bool useless)
        {
            var isOk = true;
            INestingTubeEngine nestingTubeEngine = null;
            // Restoring runs first, so the tube look-ups below run after it for the same profile.
            RestoreToCutNesting(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), profile);
            // The engine starts as null and is passed by reference to three calls with different
            // labels, so each call can set or extend it; the null-conditional test below covers an
            // engine that stays null or holds no tubes.
            AddNestingTubes(ref nestingTubeEngine, "Chargement = ", profile);
            AddNestingTubes(ref nestingTubeEngine, "Recherche = ", profile);
            AddNestingTubes(ref nestingTubeEngine, "Vérification = ", profile);

            // When nothing is found, the method returns true without deleting anything or raising
            // a message.
            if (nestingTubeEngine?.NestingTubeList?.Count() > 0)
            {
                List<IEntity> arModels = new List<IEntity>();
                foreach (var nestingTube in nestingTubeEngine.NestingTubeList)
                {
                    arModels.Add(nestingTube.NestingTubeEntity);
                }

                if (arModels != null && arModels.Count > 0)
                {
                    // The tubes are deleted through one transaction made from the current context,
                    // and that same transaction is later handed to DeleteReferenceTubes.
                    var deleteNestingTubeManager = ActcutNestingTubeManager.Create();
                    var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                    var transaction = context.CreateTransaction();
                    DeleteNestingTubeResult deleteResult = null;
                    IErrorMessageList errorMessages = null;

                    // Only this overload fills deleteResult, so the follow-up deletions below run
                    // only when useless is true; otherwise deleteResult stays null.
                    if (useless)
                    {
                        deleteNestingTubeManager.DeleteNestingTube(transaction, arModels, false, ref deleteResult, ref errorMessages);
                    }
                    else
                    {
                        deleteNestingTubeManager.DeleteNestingTube(transaction, arModels, false, ref errorMessages);
                    }

                    // The tube deletion is saved here, before any follow-up deletion starts.
                    transaction.Save();

                    if (useless)
                    {
                        if (deleteResult != null)
                        {
                            if (deleteResult.ToProduceReferenceTubeEntityList != null)
                            {
                                // Only the ids are kept; DeleteReferenceTubes reloads each entity
                                // from them.
                                var produceReferenceTubeEntityNumberList = deleteResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList();

                                // The non-short-circuit & makes the call run even when isOk is
                                // already false, and a false result from it turns isOk false.
                                isOk = isOk & DeleteReferenceTubes(context, transaction, produceReferenceTubeEntityNumberList);
                            }

                            if (deleteResult.BarEntityList != null)
                            {
                                var barEntityNumberList = deleteResult.BarEntityList.Select(bar => bar.Id32).ToList();

                                // Bars are handled after the reference tubes and through the
                                // context rather than the transaction.
                                isOk = isOk & DeleteCascadedEntities(context, barEntityNumberList);
                            }
                        }
                    }

                    // Error messages from the tube deletion turn the result false even when the
                    // follow-up deletions succeeded; the summary is raised as an error and a
                    // message naming the profile is sent.
                    if (errorMessages != null && errorMessages.Count > 0)
                    {
                        var text = BuildErrorSummary(errorMessages);
                        RaiseSolrozoCAMError(text.ToString());
                        RaiseSolrozoMessageEvent(Traduction.TradWord("Enregistrer") + " : " + Traduction.TradWord("Erreur") + " : " + profile);
                        isOk = false;
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent(Traduction.TradWord("Enregistrer") + " : " + profile);
                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent(profile + " : " + Traduction.TradWord("Suppression impossible"));
                }
            }

            return isOk;
        }

        /// <summary>
        /// Deletes the reference tubes of the pieces behind the given produced reference tube ids
        /// and returns false when any step fails; ids whose entity is not found are skipped.
        /// </summary>
        private bool DeleteReferenceTubes(IContext context, ITransaction transaction, List<int> produceReferenceTubeEntityNumberList)
        {
            var isOk = true;
            try
            {
                List<int> piecesEntityNumberList = new List<int>();
                foreach (var produceReferenceTubeEntityNumber in produceReferenceTubeEntityNumberList)
                {
                    var produceReferenceTubeEntity = context.EntityManager.GetEntity(produceReferenceTubeEntityNumber, PlanningConstants.PLANNING_PRODUCEDREFERENCESOLID_TABLE_NAME);
                    if (produceReferenceTubeEntity != null)
                    {
                        // Only produced references with a zero production element id lead to a
                        // piece; the others are left alone.
                        if (produceReferenceTubeEntity.GetFieldValueAsLong(PlanningConstants.FIELD_PLANNING_PRODELEMENT_ID) == 0)
                        {
                            piecesEntityNumberList.Add(produceReferenceTubeEntity.GetFieldValueAsInt(PieceConstants.FIELD_PIECE_ID));
                        }
                    }
                }

                // Pieces are gathered first and deleted in a second pass, so no deletion happens
                // before every produced reference has been read.
                foreach (var pieceEntityNumber in piecesEntityNumberList)
                {
                    var pieceEntity = context.EntityManager.GetEntity(pieceEntityNumber, PieceConstants.PIECE_TABLE_NAME);
                    if (pieceEntity != null)
                    {
                        ReferenceTubeManager.DeleteReferenceTube(transaction, pieceEntity);
                        // Saved per piece so that one failing deletion is rolled back on its own;
                        // the reset discards the pending changes, the result turns false and the
                        // loop goes on with the next piece.
                        try
                        {
                            transaction.Save();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, string.Format("Erreur - Suppression tube {0}", pieceEntity.Id32), "", false);
                            transaction.ResetDeletedEntity();
                            transaction.ResetModifiedEntity();
                            isOk = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-piece save, such as while reading entities;
                // the remaining pieces are then not processed.
                Log.WriteLog(ex, "Erreur lors de la mise à jour des INestingSolidKeys impactées.", "", false);
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Supprime une liste de barre composant un morceau de tube.
        /// </summary>
        /// <param name="context">Contexte.</param>
        /// <param name="barEntityIdsList">Barres à supprimer.</param>
        /// <returns>true si la suppression a pu être réalisé sans erreur, false sinon.</returns>
        private bool DeleteCascadedEntities(IContext context, List<int> barEntityIdsList)
        {
            var isOk = true;
            try
            {
                // An exception on one bar ends the loop, so later bars in the list are not deleted
                // and the result is false.
                foreach (var barEntityId in barEntityIdsList)
                {
                    var barEntity = context.EntityManager.GetEntity(barEntityId, ResourceConstants.BARINSTANCE_TABLE_NAME);
                    if (barEntity != null)
                    {
                        // Bars marked as using a reference tube are kept; only those with the
                        // attribute at 0 are deleted in cascade.
                        if (barEntity.GetFieldValueAsInt(BarInstanceDescription.Attribute.USESREFERENCETUBE.Name) == 0)
                        {
                            barEntity.DeleteCascaded();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Erreur lors de la mise à jour des INestingSolidKeys impactées.", "", false);
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Récupère les entités des tubes imbriqués liés au profile.
        /// </summary>
        /// <param name="impactedNestingTubeEngine">Instance de <see cref="INestingTubeEngine"/> obtenue.</param>
        /// <param name="profile">Profile du tube.</param>
        /// <returns>La liste des entités, null si aucun tube n'a été trouvé.</returns>
        private List<IEntity> GetNestingTubeEntities(ref INestingTubeEngine impactedNestingTubeEngine, string profile)
        {
            // Gathers the tubes the same way DeleteNestingTubes does, but without restoring the
            // nesting first and without deleting; the engine reaches the caller through the ref
            // parameter.
            List<IEntity> nestingSolidKeysImpact = null;
            AddNestingTubes(ref impactedNestingTubeEngine, "Chargement = ", profile);
            AddNestingTubes(ref impactedNestingTubeEngine, "Recherche = ", profile);
            AddNestingTubes(ref impactedNestingTubeEngine, "Vérification = ", profile);

            if (impactedNestingTubeEngine?.NestingTubeList?.Count() > 0)
            {
                nestingSolidKeysImpact = new List<IEntity>();
                foreach (var nestingTube in impactedNestingTubeEngine.NestingTubeList)
                {
                    nestingSolidKeysImpact.Add(nestingTube.NestingTubeEntity);
                }
            }

            return nestingSolidKeysImpact;
        }

        #endregion
    }
}
