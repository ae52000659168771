/*
 * Three UI entry points that drive the CAM backend. Each is gated by adtgSolrozoCamUIStarted: when
 * it is false, the method raises an error, logs it and returns false. Otherwise each one starts a
 * fresh ErrorMessageList. SendToDocViewer saves the closed nestings for a name and then sends them
 * to the workshop, forwarding the nesting manager's completion events to this UI meanwhile.
 * OpenDrafterTube and OpenNestingTube send edit requests through gkRemoteControlAccess and block
 * in WaitForSendRequestResult. They then act on what changed: a preview export for a tube, or a
 * serialized edit response for nestings.
 */
using Actcut.ActcutRemoteControl;
using Actcut.NestingManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Implementation of the SolrozoCam package
/// </summary>
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Class for methods that return information to the user
    /// Should only contain UI functions (methods, Forms...)
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamUI
    {
        /// <summary>
        /// Returns the negation of gkIsOnFocus as read after SendToWorkShop returns, so true means
        /// this UI does not hold focus at that point.
        /// </summary>
        public bool SendToDocViewer(string agiName, long waitForExit = 0)
        {
            bool result = false;
            CancellationTokenSource cts;
            Log.WriteLog(LogEventType.Info, $"Send to workshop {agiName}", "", "");

            if (adtgSolrozoCamUIStarted)
            {
                // A new bag per call keeps errors from an earlier call out of this one.
                ErrorMessageList = new ConcurrentBag<string>();
                var nestingManager = new SolrozoCamNestingManager(gkSolrozoCamContext);
                // Only nestings at the Closed stage are saved. A null or empty list skips saving,
                // but the send below still runs.
                var nestingList = nestingManager.FindNestingRefList(agiName, SolrozoConstants.PlateNesting.NestingStage.Closed);
                if (nestingList != null && nestingList.Count > 0)
                {
                    foreach (var nestingId in nestingList)
                    {
                        // Each id is resolved as a "Nesting" entity, and ids that resolve to null
                        // are skipped.
                        var nesting = SolrozoCamHelper.ToContext(gkSolrozoCamContext.Context).EntityManager.GetEntity(nestingId, "Nesting");

                        if (null == nesting)
                            continue;

                        // Wait blocks until each save finishes, so every found nesting is saved
                        // before SendToWorkShop runs. An exception from Save surfaces here wrapped
                        // in an AggregateException.
                        Task.Run(() => nesting.Save()).Wait();
                    }
                }
                cts = new CancellationTokenSource();
                // Looks for the first running process named DocumentViewer, with 0 meaning none
                // was found. The started event is raised only when one exists.
                int procDocViwerId = Process.GetProcessesByName("DocumentViewer").FirstOrDefault()?.Id ?? 0;
                if (procDocViwerId != 0)
                    RaiseSolrozoCAMStarted(procDocViwerId);
                // The handler is attached only for the duration of SendToWorkShop, so
                // DocViewerCompleted messages reach RaiseSolrozoMessageEvent while the send runs.
                // Removing a newly built delegate works because delegates compare equal by target
                // and method.
                nestingManager.DocViewerCompleted += new SolrozoMessageEventHandler(this.RaiseSolrozoMessageEvent);
                nestingManager.SendToWorkShop(agiName, cts.Token);
                nestingManager.DocViewerCompleted -= new SolrozoMessageEventHandler(this.RaiseSolrozoMessageEvent);
                result = !gkIsOnFocus;

                Log.WriteLog(LogEventType.Info, $"DOCV DONE rv {result}", "", "");
            }
            else
            {
                result = false;
                var error = "Feature is not available for the version of this software";
                RaiseSolrozoCAMError(error);
                Log.WriteLog(LogEventType.Info, $"SendToDocViewer: {error}", "", "");
            }

            return result;
        }
        /// <summary>
        /// Opens tube in drafter to be modified and if modified exports its preview
        /// </summary>
        /// <param name="solrozoTube"> Tube entity to be modified in drafter </param> 
        /// <param name="emfFile"> Emf file path </param>
        /// <returns>true if the tube was modified and its preview exported </returns>
        public bool OpenDrafterTube(InterfaceSolrozoCam.IEntity solrozoTube, string emfFile)
        {
            Log.WriteLog(LogEventType.Info, $"Open tube {solrozoTube} in drafter", "", "");
            IErrorMessageList issues = null;
            // Starts true, so a null solrozoTube skips the edit entirely and the method returns
            // true.
            bool result = true;
            if (adtgSolrozoCamUIStarted)
            {
                ErrorMessageList = new ConcurrentBag<string>();
                if (solrozoTube != null)
                {
                    // FILRSC is read before the edit so it can be compared afterwards; a changed
                    // value is taken to mean the tube was modified in drafter.
                    var oldRsc = SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt("FILRSC");
                    var editRequestId = this.gkRemoteControlAccess.EditReferenceTube(SolrozoCamHelper.ToEntity(solrozoTube), ref issues);
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Open tube {editRequestId} in drafter", "", "");
                    // Blocks until the edit request identified by editRequestId has a result,
                    // passing along any issues collected when it was sent.
                    result = WaitForSendRequestResult(editRequestId, issues);
                    // Example: FILRSC is 3 before the edit and 4 after, so the preview is
                    // exported. If it is still 3, the result is false even though the request
                    // succeeded.
                    if (result && oldRsc != SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt("FILRSC"))
                    {
                        var tubeManager = new SolrozoCamPartManager(gkSolrozoCamContext);
                        var partSinge = new Entity(SolrozoCamHelper.ToEntity(solrozoTube));
                        // The returned value is the export's success, so a failed export also
                        // yields false.
                        result = tubeManager.PartExportPreview(partSinge, emfFile);
                    }
                    else
                    {
                        result = false;
                    }
                }
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Open tube forcreate nesting {result}", "", "");
            }
            else
            {
                result = false;
                var error = "Feature is not available for the version of this software";
                RaiseSolrozoCAMError(error);
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"OpenDrafterTube: {error}", "", "");
            }
            return result;
        }

        /// <summary>
        /// We re-create the nesting visualization for the given tube using the information of LMD CNC program
        /// </summary>
        /// <param name="barGuid">the guid attribute of BAR in whcih the tube is </param>
        /// <param name="solrozoCamCuttingMachine">the cutting machine whose nestings will be re-generated</param>
        /// <returns></returns>
        public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Open nesting of tube {barGuid}", "", "");

            bool result = false;
            IErrorMessageList issues = null;

            if (adtgSolrozoCamUIStarted)
            {
                ErrorMessageList = new ConcurrentBag<string>();
                SolrozoCamTubeManager tubeManager = new SolrozoCamTubeManager(gkSolrozoCamContext);

                // Collects the entities for this bar guid on the given machine's id.
                var entities = SolrozoCamHelper.ToEntityList(tubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));

                if (entities != null && entities.Count > 0)
                {
                    var isDeleted = false;
                    foreach (var entitiy in entities)
                    {
                        // Each VNestingTube entity triggers RestoreToCutNesting for the whole bar,
                        // so the restore runs once per such entity.
                        if (entitiy.EntityType.Key == "VNestingTube")
                        {
                            tubeManager.RestoreToCutNesting(SolrozoCamHelper.ToContext(gkSolrozoCamContext.Context), barGuid);
                            isDeleted = true;
                        }

                    }

                    if (isDeleted)
                    {
                        // The restore changes what exists for the bar, so the list is queried
                        // again before editing.
                        entities = SolrozoCamHelper.ToEntityList(tubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
                    }

                    foreach (var entitiy in entities)
                    {
                        int waitTime = 0;
                        // When TUBUCUTTAB is 1, the user is warned that drafter cannot open the
                        // partially built nesting. waitTime becomes 5000 instead of 0 and is
                        // passed on to WaitForSendRequestResult.
                        if (entitiy.GetFieldValueAsLong("TUBUCUTTAB") == 1)
                        {
                            string error = $"{Traduction.TradWord("VNestingTube was partially built")}. {Traduction.TradWord("noOpenDrafter")}";
                            RaiseSolrozoCAMError(error);
                            waitTime = 5000;
                        }
                        // issues is passed by ref and shared across iterations, so it holds
                        // whatever the latest request filled in.
                        var editRequestId = this.gkRemoteControlAccess.EditNestingTube(entitiy, ref issues);
                        Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"EditRequestId {editRequestId}", "", "");

                        if (WaitForSendRequestResult(editRequestId, issues, waitTime))
                        {
                            // The response is taken out of the shared map by request id and
                            // removed, so each response is consumed once.
                            if (this.gkListRemoteControlCompositeNestingResponse.TryGetValue(editRequestId, out var response))
                            {
                                this.gkListRemoteControlCompositeNestingResponse.Remove(editRequestId);
                                if (response != null)
                                {
                                    // result is overwritten per entity, so the method's return
                                    // value reflects the last response that was found.
                                    result = (response.Status == RemoteStatus.SUCCESS);

                                    if (result)
                                    {
                                        // The id lists are copied into a NestingTubeEditResponse,
                                        // which is serialized for the message event below.
                                        var r = new NestingTubeEditResponse()
                                        {
                                            BarGuid = barGuid,
                                            CreatedNestingIdList = response.CreatedNestingIdList.ToList(),
                                            DeletedNestingIdList = response.DeletedNestingIdList.ToList(),
                                            ModifiedNestingIdList = response.ModifiedNestingIdList.ToList(),
                                        };
                                        var createdList = r.CreatedNestingIdList;
                                        // Component metrics are updated only when the edit created
                                        // at least one nesting.
                                        if (createdList != null && createdList.Count > 0)
                                        {
                                            //update metrix                            
                                            UpdateSolrozoComponentMetrix(r, barGuid);
                                        }

                                        //update nesting
                                        RaiseSolrozoMessageEvent(NestingTubeEditResponse.Serialize(r));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any collected issues are joined one per line into a single error.
                            if (issues != null && issues.Count > 0)
                            {
                                var issueMessages = string.Join(Environment.NewLine, issues.Select(item => item.Message));
                                RaiseSolrozoCAMError(issueMessages);
                            }
                            // A failed request stops processing, leaving any remaining entities
                            // unedited.
                            break;
                        }
                    }
                }
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"Open nesting tube result {result}", "", "");
            }
            else
            {
                // result is already false from its initialization, so only the error is raised and
                // logged.
                var error = "Feature is not available for the version of this software.";
                RaiseSolrozoCAMError(error);
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, $"OpenDrafterTube: {error}", "", "");
            }


            return result;
        }
    }
}
