/*
 * Pushes an AGI's parts and nestings from this UI wrapper to the nesting, path and document-viewer
 * tools. SendToNester either restores the AGI's existing nestings (free flow, then progressive
 * free flow, then layout-only editing, each step reading a freshly reloaded list) or builds a new
 * nesting request, then waits on the resulting remote-control id and post-processes the stored
 * response. SendToPathFinder exports only the nesting refs that still resolve to entities, and
 * SendToDocViewer preloads the sequenced nestings before handing the AGI to the workshop. Each
 * bound call resets ErrorMessageList first, and an unbound UI is reported as an error and returns
 * false.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, Interface.ISolrozoCamUI
    {
        /// <summary>
        /// Returns true only when WaitProcess succeeds and a response stored under the returned
        /// nesting id is found; that response then drives renaming of created nestings and preview
        /// export of modified ones.
        /// </summary>
        public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0)
        {
            Log.WriteLog(LogEventType.Information, $"[OpNestingTransferToPTR.PerformNestingTransferX. agiName={agiName}]", string.Empty, string.Empty);
            // Stays false when partToProduceRefList is null or empty, because no transfer is
            // attempted.
            bool result = false;
            if (IsBoundToSolrozoCamUi == true)
            {
                ErrorMessageList = new ConcurrentBag<string>();
                if (partToProduceRefList != null && partToProduceRefList.Count > 0)
                {
                    var nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
                    // The AGI's nestings decide the path: if any exist they are restored or
                    // edited, and if none exist a new nesting is requested.
                    var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                    IRemoteControlId nestingId = null;
                    IErrorMessageList errorMessages = null;



                    // Pour chaque nesting, si flow est FreeFlowNesting ou ProgressiveFreeFlowNesting on active la séquence job.
                    if (nestingEntities != null && nestingEntities.Count() > 0)
                    {
                        // Created lazily and shared, so the free-flow and progressive free-flow
                        // restores use the same workshop manager and it is created at most once.
                        IActcutWorkshopManager tws = null;

                        #region FreeFlowNesting
                        // Where is deferred, so both Count() and the foreach enumerate
                        // nestingEntities as it stands at that moment.
                        var ffNestingEntities = nestingEntities?.Where(nesting => nesting.EntityType.Key == Constants.TYPE_ACTCUT_NESTING_FREE_FLOW_NESTING);
                        if (ffNestingEntities != null && ffNestingEntities.Count() > 0)
                        {
                            // FreeFlowNesting
                            if (tws == null)
                            {
                                tws = ActcutWorkshopManager.Create();
                            }
                            foreach (var ffNesting in ffNestingEntities)
                            {
                                // The nesting's DefaultValue is what identifies it for the
                                // restore. errorMessages is passed by ref and is the same variable
                                // for every restore and edit call below.
                                nestingManager.RestoreToCutNesting(ffNesting.DefaultValue, tws, ref errorMessages);
                                if (errorMessages != null && errorMessages.Count > 0)
                                {
                                    // Messages are joined into one error text per check. For
                                    // example, two messages "A" and "B" become "A", a newline,
                                    // then "B".
                                    string errors = string.Join(Environment.NewLine, errorMessages.Select(item => item.Message));
                                    RaiseSolrozoCAMError(errors);
                                }
                            }

                            // Stock plates are applied only on the free-flow path, after all
                            // free-flow nestings have been restored.
                            if (stockPlates != null && stockPlates.Count > 0)
                            {
                                // Match stock en cours de nesting.
                                var stockManager = new SolrozoCamStockManager(_solrozoCamContext);
                                stockManager.SetStockPlates(stockPlates, agiName, false);
                            }

                            // Re - load entities
                            nestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                        }
                        #endregion

                        #region ProgressiveFreeFlowNesting
                        // This filter runs over the list reloaded after the free-flow restore, so
                        // it sees the state that step left behind.
                        var pffNestingEntities = nestingEntities?.Where(nesting => nesting.EntityType.Key == Constants.TYPE_ACTCUT_NESTING_PROGRESSIVE_FREE_FLOW_NESTING);
                        if (pffNestingEntities != null && pffNestingEntities.Count() > 0)
                        {
                            // ProgressiveFreeFlowNesting
                            if (tws == null)
                            {
                                tws = ActcutWorkshopManager.Create();
                            }
                            foreach (var ffNesting in pffNestingEntities)
                            {
                                // Progressive nestings are restored from the sequence-index-list
                                // field read as a string, not from DefaultValue.
                                nestingManager.RestoreSequencedNesting(ffNesting.GetFieldValueAsString(Constants.FIELD_ACTCUT_NESTING_SEQUENCE_NESTING_INDEX_LIST), tws, ref errorMessages);
                                if (errorMessages != null && errorMessages.Count > 0)
                                {
                                    string errors = string.Join(Environment.NewLine, errorMessages.Select(item => item.Message));
                                    RaiseSolrozoCAMError(errors);
                                }
                            }

                            // Re - load entities
                            nestingEntities = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                        }
                        #endregion

                        #region LayoutOnlyNesting
                        // TryEditNesting is the only call on the existing-nesting path that can
                        // set nestingId. When only free-flow or progressive nestings exist,
                        // nestingId stays null and the method ends up returning false.
                        var lovNestingEntities = nestingEntities?.Where(nesting => nesting.EntityType.Key == Constants.TYPE_ACTCUT_NESTING_LAYOUT_ONLY_NESTING);
                        if (lovNestingEntities != null && lovNestingEntities.Count() > 0)
                        {
                            // LayoutOnlyNesting
                            result = TryEditNesting(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, lovNestingEntities, ref nestingId, ref errorMessages);
                            if (errorMessages != null && errorMessages.Count > 0)
                            {
                                string errors = string.Join(Environment.NewLine, errorMessages.Select(item => item.Message));
                                RaiseSolrozoCAMError(errors);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Construction de la requête
                        var createNestingData = GetCreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
                        // A null request sends nothing and leaves nestingId null, so the result
                        // becomes false.
                        if (createNestingData != null)
                        {
                            // En cas d'erreur cette méthode lève une exception
                            try
                            {
                                // A WpmTaskException is only logged. nestingId then stays null and
                                // execution still reaches WaitProcess.
                                nestingId = _activeInterface.CreateNesting(createNestingData, ref errorMessages);
                            }
                            catch (WpmTaskException wtEx)
                            {
                                Log.WriteLog(wtEx, "SolrozoCamUI.SendToNester - WpmTaskException => " + wtEx.Message, "", false);
                            }
                        }
                    }
                    Log.WriteLog(LogEventType.Information, ValvoNiaLocalizationManager.Msg_ActcutStartTransferResult(nestingId), string.Empty, string.Empty);
                    // This value replaces any earlier result, including the one set by
                    // TryEditNesting.
                    result = WaitProcess(nestingId, errorMessages);

                    if (result == true)
                    {
                        if (nestingId != null)
                        {
                            // The response is looked up by nestingId. A missing entry turns a
                            // successful wait into false, and a found entry is removed after use.
                            if (_dictionaryResponsesNesting.TryGetValue(nestingId, out IRemoteNestingResponse remoteNestingResponse) == true)
                            {
                                if (remoteNestingResponse != null)
                                {
                                    // Rename nestings
                                    if (remoteNestingResponse.CreatedNestingIdList?.Count() > 0)
                                    {
                                        // Created nestings are renamed using the AGI name.
                                        nestingManager.RenameNestingList(remoteNestingResponse.CreatedNestingIdList, agiName);
                                    }
                                }
                                if (remoteNestingResponse != null)
                                {
                                    // Export des preview
                                    if (remoteNestingResponse.ModifiedNestingIdList?.Count() > 0)
                                    {
                                        // Previews are exported only for nestings the response
                                        // lists as modified.
                                        nestingManager.ExportPreviewNestingList(remoteNestingResponse.ModifiedNestingIdList);
                                    }
                                }
                                // Purge de la réponse a solrozo pour éviter le surrissement du dico
                                _dictionaryResponsesNesting.Remove(nestingId);
                            }
                            else
                            {
                                // No stored response for this id, so the transfer is treated as
                                // failed.
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

                Log.WriteLog(LogEventType.Information, $"[OpNestingTransferToPTR.PerformNestingTransferX. Result={result}]", string.Empty, string.Empty);
            }
            else
            {
                // The same message and handling appear in all three methods when the UI is not
                // bound.
                var errorMessage = "SolrozoCAM Path configuration invalid.";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "SolrozoCamUI.SendToNester => " + errorMessage, "", "");
            }
            return result;
        }

        /// <summary>
        /// Merges both ref lists into one export list, keeping only refs whose entity can still be
        /// loaded. Sequence refs come before edit refs.
        /// </summary>
        public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0)
        {
            Log.WriteLog(LogEventType.Information, string.Format("[OpNestingTransferToPTR.SendNestingToSequenceList : nestingToSequenceListCount={0}, nestingToEditListCount={1}]", nestingToSequenceList?.Count ?? 0, nestingToEditList?.Count ?? 0), string.Empty, string.Empty);
            // Starts true, so null or empty lists (nothing to export) still report success while
            // bound.
            bool result = true;
            if (IsBoundToSolrozoCamUi == true)
            {
                ErrorMessageList = new ConcurrentBag<string>();
                if ((nestingToSequenceList != null && nestingToSequenceList.Count > 0) || (nestingToEditList != null && nestingToEditList.Count > 0))
                {
                    List<long> nestingToExport = new List<long>();

                    if (nestingToSequenceList != null)
                    {
                        foreach (var refNesting in nestingToSequenceList)
                        {
                            IEntity nesting = null;
                            // The lookup runs on a pool thread, but Wait() blocks the caller until
                            // it completes, so nesting is assigned before the null check.
                            Task.Run(() =>
                            {
                                nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "SolrozoCam_Wrapper.SendToPathFinder");
                            }).Wait();
                            // Refs that load no entity are dropped without any error being raised.
                            if (nesting != null)
                                nestingToExport.Add(refNesting);
                        }
                    }

                    var nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);

                    if (nestingToEditList != null)
                    {
                        foreach (var refNesting in nestingToEditList)
                        {
                            IEntity nesting = null;
                            Task.Run(() =>
                            {
                                nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "SolrozoCam_Wrapper.SendToPathFinder");
                            }).Wait();
                            if (nesting != null)
                                nestingToExport.Add(refNesting);
                        }
                    }
                    // The handler is attached only around the export, so the manager's messages
                    // reach this UI only during that call.
                    nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                    nestingManager.ExportDocumentList(nestingToExport);
                    nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;


                }
                Log.WriteLog(LogEventType.Information, $"[OpNestingTransferToPTR.SendToPathFinder Result={result}]", string.Empty, string.Empty);
            }
            else
            {
                result = false;
                string errorMessage = "SolrozoCAM Path configuration invalid.";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "SolrozoCamUI.SendToPathFinder => " + errorMessage, "", "");
            }
            return result;
        }

        /// <summary>
        /// Returns the negation of the killed field once the workshop transfer call has returned.
        /// It is false when the UI is unbound.
        /// </summary>
        public bool SendToDocViewer(string agiName, long waitForExit = 0)
        {
            bool result = false;
            if (IsBoundToSolrozoCamUi == true)
            {
                Log.WriteLog(LogEventType.Information, $"[OpNestingTransferToPTR.TransferAgiWorkshopNestingsToDocViewer. agiName={agiName}]", string.Empty, string.Empty);
                ErrorMessageList = new ConcurrentBag<string>();
                // Determiner les nestings associés à l'agi
                var nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
                // Only nestings at the Sequenced stage for this AGI are preloaded.
                var sequenceableNestingRefs = nestingManager.FindNestingRefList(agiName, NestingStage.Sequenced);
                if (sequenceableNestingRefs != null && sequenceableNestingRefs.Count > 0)
                {
                    // Preload nestings
                    foreach (var nestingRef in sequenceableNestingRefs)
                    {
                        IEntity nesting = null;
                        // Each entity is loaded and then discarded; only the load itself matters
                        // before SendToWorkShop runs.
                        Task.Run(() =>
                        {
                            nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(nestingRef, "SolrozoCam.SendToDocViewer.Preload");
                        }).Wait();
                    }

                }

                CancellationTokenSource token = new CancellationTokenSource();

                // doc viewer
                Process documentViewer = Process.GetProcessesByName("SolrozoCamDXF").FirstOrDefault();
                // 0 stands for "no running process named SolrozoCamDXF". When several exist, the
                // first one returned is reported.
                int processId = documentViewer == null ? 0 : documentViewer.Id;
                if (processId != 0)
                {
                    RaiseSolrozoCAMStarted(processId);
                }

                // DocViewerCompleted is forwarded as a message only while SendToWorkShop runs, and
                // detached afterwards.
                nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
                nestingManager.SendToWorkShop(agiName, token.Token);
                nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;

                // The result is true exactly when killed is false at this point.
                result = !killed;

                Log.WriteLog(LogEventType.Information, $"[OpNestingTransferToPTR.TransferAgiWorkshopNestingsToDocViewer. Result={result}]", string.Empty, string.Empty);
            }
            else
            {
                string errorMessage = "SolrozoCAM Path configuration invalid.";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "SolrozoCamUI.SendToDocViewer => " + errorMessage, "", "");
            }
            return result;
        }
    }
}
