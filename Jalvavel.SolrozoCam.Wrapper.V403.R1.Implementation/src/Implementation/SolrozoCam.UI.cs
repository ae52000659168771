/*
 * Sends nesting and sequencing requests to the CAM model and reports success as a boolean. Both
 * methods do nothing when the adtgSolrozoCamUIStarted flag is false: they raise an error and
 * return false. Otherwise each first replaces ErrorMessageList with an empty bag. SendToNester
 * either rebuilds the nestings already stored under a given name or creates new ones through
 * gkRemoteControlAccess. It then waits on the returned remote control id and uses the matching
 * entry in gkListRemoteControlCompositeNestingResponse to rename created nestings and export
 * previews of modified ones. SendToPathFinder exports previews for nestings to edit, then exports
 * documents for nestings to sequence.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Cette classe contient l'ensemble des traitements utilisateur disponibles sur un model ALMACAM.
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region "Nesting"

        /// <summary>
        /// Crée le nesting selon le nom donné en paramètre
        /// </summary>
        /// <param name="partToProduceRefList">La liste des entités à calculer.</param>
        /// <param name="agiName">Le nom du nesting à créer.</param>
        /// <param name="solrozoCamCuttingMachine">La machine sur laquelle envoyer le nesting.</param>
        /// <param name="stockPlates">La liste des formats à utiliser.</param>
        /// <param name="waitForExit">Le délai de déconnexion provoqué par SolrozoCam</param>
        /// <returns>Retourne le résultat.</returns>
        public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0)
        {
            // Stays null unless a new nesting is created below; the response lookup after the wait
            // only runs for a non-null id.
            IRemoteControlId remoteControlId = null;
            // Passed by ref to every manager call, which fills it with errors; each time it holds
            // entries, their messages are joined into one error.
            IErrorMessageList errorMessageList = null;

            Log.WriteLog(LogEventType.Trace, $"{"ezcody".vs()}{agiName}{".zzcody".vs()}");

            // Stays false when the part list is empty or null, because the whole send and wait
            // step is skipped.
            var result = false;
            if (adtgSolrozoCamUIStarted)
            {
                this.ErrorMessageList = new ConcurrentBag<string>();

                // The null-conditional makes a null list compare as false, so null and empty lists
                // are handled the same way.
                if (partToProduceRefList?.Count() > 0)
                {
                    var nestingManager = new SolrozoCamNestingManager(this.gkSolrozoCamContext);

                    // Every nesting entity already stored under agiName is fetched once. The type
                    // key of each one decides whether it is restored or updated.
                    var existingVirtualNestingList = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();

                    // Recalcul des existants.
                    if (existingVirtualNestingList?.Count() > 0)
                    {
                        // Created lazily and shared by both restore loops, so at most one workshop
                        // manager is built per call.
                        IActcutWorkshopManager workshopManager = null;
                        var existingSolidNestingToRestore = existingVirtualNestingList.Where(nesting => nesting.EntityType.Key == "SolidNesting");
                        if (existingSolidNestingToRestore.Count() > 0)
                        {
                            if (workshopManager == null)
                            {
                                workshopManager = ActcutWorkshopManager.Create();
                            }

                            foreach (var nesting in existingSolidNestingToRestore)
                            {
                                // Each SolidNesting is restored to a to-cut state from its
                                // DefaultValue before the virtual nestings are edited.
                                nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessageList);
                                if (errorMessageList != null && errorMessageList.Count > 0)
                                {
                                    var errMsg = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    this.RaiseSolrozoCAMError(errMsg);
                                }
                            }

                            // Stock plates are reapplied under agiName only in this branch, that
                            // is, only when at least one SolidNesting was restored.
                            if (stockPlates?.Count > 0)
                            {
                                var stockManager = new SolrozoCamStockManager(this.gkSolrozoCamContext);
                                stockManager.SetStockPlates(stockPlates, agiName, false);
                            }

                            // Re-read after restoring, because restoring can change which entities
                            // exist and of which type. The filters below must see the current
                            // state.
                            existingVirtualNestingList = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
                        }

                        var existingSequenceNestingToDelete = existingVirtualNestingList?.Where(nesting => nesting.EntityType.Key == "SolidNestingWithSequence");
                        if (existingSequenceNestingToDelete.Count() > 0)
                        {
                            if (workshopManager == null)
                            {
                                workshopManager = ActcutWorkshopManager.Create();
                            }

                            foreach (var nesting in existingSequenceNestingToDelete)
                            {
                                // Sequenced nestings are restored using the value of their
                                // CreatedBy field, not their own DefaultValue.
                                nestingManager.RestoreSequencedNesting(nesting.GetFieldValueAsString(ActcutWorkshopManager.FullyQualifiedFieldName_SolidNesting_CreatedBy), workshopManager, ref errorMessageList);
                                if (errorMessageList != null && errorMessageList.Count > 0)
                                {
                                    var errMsg = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    this.RaiseSolrozoCAMError(errMsg);
                                }
                            }

                            // Re-read again so that the VirtualNesting filter below also includes
                            // nestings produced by the sequenced restore.
                            existingVirtualNestingList = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
                        }

                        // Mise à jour des nestings.
                        var existingToUpdateNestingList = existingVirtualNestingList?.Where(nesting => nesting.EntityType.Key == "VirtualNesting");
                        if (existingToUpdateNestingList.Count() > 0)
                        {
                            // Edits the existing virtual nestings with the new parts and formats
                            // and fills remoteControlId by ref. The value returned here is later
                            // replaced by the wait result on the same variable.
                            result = this.EditNestingBlockingFiver(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, existingToUpdateNestingList, ref remoteControlId, ref errorMessageList);
                            if (errorMessageList != null && errorMessageList.Count > 0)
                            {
                                var errMsg = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                this.RaiseSolrozoCAMError(errMsg);
                            }
                        }
                    }
                    else
                    {
                        // No nesting exists under agiName, so a new request is built from the
                        // parts, the name, the machine and the stock plates. The format list is
                        // not passed on this path.
                        var remoteNestingData = this.CreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
                        if (remoteNestingData != null)
                        {
                            try
                            {
                                // A WpmTaskException is only logged, so remoteControlId stays null
                                // and the errors gathered so far go to the wait below.
                                remoteControlId = this.gkRemoteControlAccess.CreateNesting(remoteNestingData, ref errorMessageList);
                            }
                            catch (Wpm.Implement.Manager.WpmTaskException ex)
                            {
                                Log.WriteLog(ex, $"{"tycody".vs()}");
                            }
                        }
                    }

                    Log.WriteLog(LogEventType.Trace, string.Format(":bzx".vs(), remoteControlId));
                    // The final result depends on this wait for the request identified by
                    // remoteControlId, whichever branch produced it.
                    result = this.WaitForSendRequestResult(remoteControlId, errorMessageList);

                    if (result)
                    {
                        // A successful wait still gives false when the id is null or has no stored
                        // composite response, as set in the else branch.
                        if (remoteControlId != null && this.gkListRemoteControlCompositeNestingResponse.TryGetValue(remoteControlId, out var remoteNestingResponse) == true)
                        {
                            if (remoteNestingResponse != null)
                            {
                                var n = remoteNestingResponse.CreatedNestingIdList?.Count() > 0;
                                if (n)
                                {
                                    // Nestings newly created by the request are given agiName,
                                    // which is what lets a later call with the same name find and
                                    // rebuild them.
                                    nestingManager.RenameNestingList(remoteNestingResponse.CreatedNestingIdList, agiName);
                                }

                                var n1 = remoteNestingResponse.ModifiedNestingIdList?.Count() > 0;
                                if (n1)
                                {
                                    // Modified nestings get their previews exported, while created
                                    // ones are only renamed.
                                    nestingManager.ExportPreviewNestingList(remoteNestingResponse.ModifiedNestingIdList);
                                }
                            }

                            // The response entry is removed once used, so the shared dictionary
                            // does not keep answers for finished requests.
                            this.gkListRemoteControlCompositeNestingResponse.Remove(remoteControlId);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

                Log.WriteLog(LogEventType.Trace, string.Format(":cozy".vs(), result));
            }
            else
            {
                var errMsg = "dxcody".vs();
                this.RaiseSolrozoCAMError(errMsg);
                Log.WriteLog(LogEventType.Trace, $"{"eycody".vs()}{errMsg}");
            }

            return result;
        }

        #endregion

        #region "Sequenceur"

        /// <summary>
        /// Envoie la demande de sequence et ouvre l'IHM d'édition pour les chutes non editées.
        /// </summary>
        /// <param name="nestingToSequenceList">Le dictionnaire des ID à séquencer dans la machine et leur surchage éventuelle.</param>
        /// <param name="nestingToEditList">Le dictionnaire des ID dont les chutes sont à editer.</param>
        /// <param name="waitForExit">Le delai d'attente avant de se déconnecter.</param>
        public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0)
        {
            string errMsg;

            // Starts as true and becomes false only when the UI is not started. Export problems
            // are reported through the message event, not through this value.
            var result = true;
            Log.WriteLog(LogEventType.Trace, string.Format("fsdody".vs(), nestingToSequenceList?.Count ?? 0, nestingToEditList?.Count ?? 0));

            if (adtgSolrozoCamUIStarted)
            {
                this.ErrorMessageList = new ConcurrentBag<string>();

                // When both lists are null or empty, nothing is exported and the method returns
                // true.
                if (nestingToSequenceList?.Count > 0 || nestingToEditList?.Count > 0)
                {
                    var nestingToExport = new List<long>();

                    if (nestingToSequenceList != null)
                    {
                        foreach (var refNesting in nestingToSequenceList)
                        {
                            // An id is queued for document export only if it resolves to a
                            // SolidNesting entity. Ids of any other type, or unknown ids, are
                            // skipped silently.
                            var nesting = SolrozoCamHelper.ToContext(this.gkSolrozoCamContext.Context).EntityManager.GetEntity(refNesting, "SolidNesting");
                            if (nesting != null)
                            {
                                // Each add runs on a thread pool task and is waited for before the
                                // next id, so only one add is running at a time.
                                Task.Run(() =>
                                {
                                    nestingToExport.Add(refNesting);
                                }).Wait();
                            }
                        }
                    }

                    var nestingManager = new SolrozoCamNestingManager(this.gkSolrozoCamContext);
                    if (nestingToEditList != null)
                    {
                        foreach (var refNesting in nestingToEditList)
                        {
                            // Only ids that resolve to a VirtualNesting entity get a preview
                            // export. Each one is exported alone, in its own waited task.
                            var nesting = SolrozoCamHelper.ToContext(this.gkSolrozoCamContext.Context).EntityManager.GetEntity(refNesting, "VirtualNesting");
                            if (nesting != null)
                            {
                                Task.Run(() =>
                                {
                                    // The long id is narrowed to int because
                                    // ExportPreviewNestingList takes a list of int ids.
                                    nestingManager.ExportPreviewNestingList(new List<int>() { (int)refNesting });
                                }).Wait();
                            }
                        }
                    }

                    // The handler is attached only for the document export, so messages raised
                    // during it reach RaiseSolrozoMessageEvent. Detaching it afterwards leaves the
                    // local manager holding no reference to this instance.
                    nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                    // Runs even when no sequence id matched, in which case it receives an empty
                    // list.
                    nestingManager.ExportDocumentList(nestingToExport);
                    nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }

                Log.WriteLog(LogEventType.Trace, string.Format("vkdody".vs(), result));
            }
            else
            {
                result = false;
                errMsg = "alrcody".vs();
                this.RaiseSolrozoCAMError(errMsg);
                Log.WriteLog(LogEventType.Trace, $"{"etdcody".vs()}{errMsg}");
            }

            return result;
        }

        #endregion
    }
}
