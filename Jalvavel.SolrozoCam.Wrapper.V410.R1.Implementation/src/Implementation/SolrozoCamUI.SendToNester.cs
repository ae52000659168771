/*
 * Sends parts to nesting, and nestings to path finding, for this part of SolrozoCamUI.
 * SendToNester looks up the nestings stored under the given name. If there are any, it restores
 * the expected and base ones and edits the restorable ones through EditNesting. If there are none,
 * it asks the remote control to create a nesting. On both paths it then waits on the remote
 * control id and, on success, uses the stored response to rename created nestings and export
 * previews of modified ones. SendToPathFinder stamps compile date and time on the listed nestings,
 * then exports documents while relaying the manager's messages.
 */
using System;
using System.Collections.Concurrent;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Actcut.SolidIdentifierManager;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using Actcut.ActcutRemoteControl;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        /// <summary>
        /// Envoie à imbrication pour les pièces présentes dans la liste passée en paramètre.
        /// </summary>
        /// <param name="agiName">Nom de l'imbrication </param>
        public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0L)
        {
            IEnumerable<IEntity> nNestings = null;
            IRemoteControlId remoteControlId = null;
            IErrorMessageList errorList = null;
            // Stays false when the part list is null or empty; otherwise it ends as the outcome of
            // WaitForResult and the response checks below.
            bool result = false;

            Log.WriteLog(LogEventType.DEBUG, "SendToNester(" + agiName + ")", "", "");

            // When the instance is not initialized, no nesting work is done: the incompatibility
            // message is raised as an error and false is returned.
            if (isInitialized)
            {
                // Each call starts with a new, empty bag, so messages from an earlier call are not
                // carried into this one.
                ErrorMessageList = new ConcurrentBag<string>();

                if (partToProduceRefList?.Count() > 0)
                {
                    SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(SolrozoCamContext);
                    // The result of this lookup by name chooses the path: at least one entity
                    // leads to restoring and editing, none leads to remote creation.
                    nNestings = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));

                    if (nNestings?.Count() > 0)
                    {
                        // Created lazily, at most once, and shared by the expected and base
                        // restore loops; it stays null if neither loop runs.
                        IActcutWorkshopManager workshopManager = null;

                        // The filter is deferred, so Count() and the foreach below each enumerate
                        // nNestings again.
                        IEnumerable<IEntity> nExpectedNestings = nNestings.Where(nesting => nesting.EntityType.Key == nEXPECTED_NESTING);
                        if (nExpectedNestings.Count() > 0)
                        {
                            if (workshopManager == null) workshopManager = ActcutWorkshopManager.Create();
                            foreach (IEntity nExpectedNesting in nExpectedNestings)
                            {
                                // The same errorList goes to every call by reference; whenever it
                                // holds entries, their messages are joined with newlines and
                                // raised as one error. The loop then continues with the next
                                // nesting.
                                nestingManager.RestoreToCutNesting(nExpectedNesting.DefaultValue, workshopManager, ref errorList);
                                if (errorList != null && errorList.Count > 0)
                                {
                                    string messages = string.Join(Environment.NewLine, errorList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(messages);
                                }
                            }
                            // Stock plates are applied only on this expected-nesting path, after
                            // all expected nestings have been restored.
                            if (stockPlates?.Count > 0)
                            {
                                SolrozoCamStockManager stockManager = new SolrozoCamStockManager(SolrozoCamContext);
                                stockManager.SetStockPlates(stockPlates, agiName, false);
                            }
                            // Re-reading after the restores makes the base and restorable filters
                            // below work on the current entities instead of the earlier snapshot.
                            nNestings = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                        }

                        IEnumerable<IEntity> nBaseNestings = nNestings.Where(nesting => nesting.EntityType.Key == nBASE_NESTING);
                        if (nBaseNestings.Count() > 0)
                        {
                            if (workshopManager == null) workshopManager = ActcutWorkshopManager.Create();
                            foreach (IEntity nExpectedNesting in nBaseNestings)
                            {
                                // Base nestings are restored from their sequence-name field rather
                                // than their DefaultValue.
                                nestingManager.RestoreSequencedNesting(nExpectedNesting.GetFieldValueAsString(nATTRIBUTE_KEY_SEQUENCE_NAME), workshopManager, ref errorList);
                                if (errorList != null && errorList.Count > 0)
                                {
                                    string messages = string.Join(Environment.NewLine, errorList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(messages);
                                }
                            }
                            // Read again so the restorable filter sees entities as they are after
                            // the base restores.
                            nNestings = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                        }

                        IEnumerable<IEntity> nRestorableNestings = nNestings.Where(nesting => nesting.EntityType.Key == nRESTORABLE_NESTING);
                        if (nRestorableNestings.Count() > 0)
                        {
                            // EditNesting fills remoteControlId by reference; its boolean is later
                            // replaced by the return value of WaitForResult.
                            result = EditNesting(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, nRestorableNestings, ref remoteControlId, ref errorList);
                            
                            if (errorList != null && errorList.Count > 0)
                            {
                                string messages = string.Join(Environment.NewLine, errorList.Select(item => item.Message));
                                RaiseSolrozoCAMError(messages);
                            }
                        }
                    }
                    else
                    {
                        // Creation path, used only when no nesting exists under the name; if no
                        // creation data is built, remoteControlId stays null.
                        RemoteCreateNestingData nestingData = CreateCreateNestingRemoteData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
                        if(nestingData != null)
                        {
                            try
                            {
                                // A WpmTaskException is logged and not rethrown, leaving
                                // remoteControlId as it was.
                                remoteControlId = remoteControl.CreateNesting(nestingData, ref errorList);
                            }
                            catch (WpmTaskException ex)
                            {
                                Log.WriteLog(ex, "SendToNester", "", false);
                            }
                        }
                    }
                    //Retourne true si la création d'imbrication n'a pas déclenché d'erreur 
                    Log.WriteLog(LogEventType.DEBUG, string.Format("SendToNester : mId {0}", remoteControlId), "", "");
                    // Both paths meet here, so the outcome always depends on waiting for the
                    // remote control id.
                    result = WaitForResult(remoteControlId, errorList, 0, null);
                    if (result)
                    {
                        // A successful wait is not enough: a null id, or no stored response for
                        // it, turns the result to false.
                        if (remoteControlId != null)
                        {
                            // Responses are kept per remote control id; the entry is removed after
                            // use, so each response is handled once.
                            if (remoteNestingResponses.TryGetValue(remoteControlId, out IRemoteNestingResponse response))
                            {
                                if (response != null)
                                {
                                    if (response.CreatedNestingIdList?.Count() > 0)
                                    {
                                        // Nestings created by the remote operation are renamed to
                                        // the name passed in by the caller.
                                        nestingManager.RenameNestingList(response.CreatedNestingIdList, agiName);
                                    }
                                }
                                if (response != null)
                                {
                                    if (response.ModifiedNestingIdList?.Count() > 0)
                                    {
                                        // Nestings modified by the remote operation get their
                                        // previews exported.
                                        nestingManager.ExportPreviewNestingList(response.ModifiedNestingIdList);
                                    }
                                }
                                remoteNestingResponses.Remove(remoteControlId);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                Log.WriteLog(LogEventType.DEBUG, string.Format("SendToNester : result {0}", result), "", "");
            }
            else
            {
                //On est pas compatible avec le framework de l'entité Jalvavel.SolrozoCam.Wrapper.
                string errorMessage = nENTITY_IS_NOT_COMPATIBLE;
                // No work is done in this case; the result stays false.
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.DEBUG, nENTITY_IS_NOT_COMPATIBLE + errorMessage, "", "");
            }
            return result;
        }

        public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0L)
        {
            // Only the uninitialized branch sets this to false; nothing on the export path changes
            // it.
            bool result = true;

            Log.WriteLog(LogEventType.DEBUG, string.Format("SendToPathFinder args : nestingToSequenceList.Count {0}, nestingToEditList.Count {1}", nestingToSequenceList.Count(), nestingToEditList.Count()), "", "");

            if (isInitialized)
            {
                ErrorMessageList = new ConcurrentBag<string>();

                // Either list having at least one reference is enough to stamp and export.
                if (nestingToSequenceList?.Count() > 0 || nestingToEditList?.Count() > 0)
                {
                    List<long> nestingToExport = new List<long>();

                    if(nestingToSequenceList != null)
                    {
                        foreach (long refNesting in nestingToSequenceList)
                        {
                            // Each reference is looked up with the nesting type key; references
                            // with no entity are skipped without an error.
                            IEntity nNesting = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(refNesting, nNESTING_TYPE_KEY);
                            if (nNesting != null)
                            {
                                // Task.Run followed by Wait blocks this thread until the fields
                                // are written and saved, so each nesting is saved before the next
                                // one is fetched. The date is stored as the UTC date and the time
                                // as a short time string of a separate UtcNow read.
                                Task.Run(() =>
                                {
                                    nNesting.SetFieldValue(nATTRIBUTE_KEY_NESTING_COMPIL_DATE, DateTime.UtcNow.Date);
                                    nNesting.SetFieldValue(nATTRIBUTE_KEY_NESTING_COMPIL_TIME, DateTime.UtcNow.ToShortTimeString());
                                    nNesting.Save();
                                }).Wait();
                            }
                        }
                    }

                    SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(SolrozoCamContext);
                    // Edit-list nestings get the same date and time stamp and save as the sequence
                    // list.
                    foreach (long refNesting in nestingToEditList)
                    {
                        IEntity nNesting = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(refNesting, nNESTING_TYPE_KEY);
                        if (nNesting != null)
                        {
                            Task.Run(() =>
                            {
                                nNesting.SetFieldValue(nATTRIBUTE_KEY_NESTING_COMPIL_DATE, DateTime.UtcNow.Date);
                                nNesting.SetFieldValue(nATTRIBUTE_KEY_NESTING_COMPIL_TIME, DateTime.UtcNow.ToShortTimeString());
                                nNesting.Save();
                            }).Wait();
                        }
                    }
                    // The handler is attached only for the export and removed right after, so the
                    // manager's messages reach this instance's event only during this call.
                    nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                    // Exports the documents for the references collected in nestingToExport.
                    nestingManager.ExportDocumentList(nestingToExport);
                    nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
                Log.WriteLog(LogEventType.DEBUG, string.Format("SendToPathFinder : result {0}", result), "", "");
            }
            else
            {
                // As in SendToNester, the incompatibility message is raised and logged, and false
                // is returned.
                result = false;
                string errorMessage = nENTITY_IS_NOT_COMPATIBLE;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.DEBUG, nENTITY_IS_NOT_COMPATIBLE + errorMessage, "", "");
            }
            return result;
        }
    }

}
