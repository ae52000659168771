/*
 * Implements three editor-facing operations of the CAM wrapper: pushing a sequenced job to the
 * workshop document viewer, opening a tube part in the drafting editor, and opening the tube
 * nestings of one bar for editing. Each checks IsOnline first; when offline, each raises the same
 * error through RaiseSolrozoCAMError, logs it and returns false. When online, each clears
 * ErrorMessageList, then delegates to a manager object or to RemoteControl followed by
 * RemoteRequest, and reports results as a bool plus events. Nesting edit results are read from
 * _nestingResponses, keyed by the remote control id of the request.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;

using Wpm.Implement.Manager;

using Actcut.ActcutRemoteControl;

using Actcut.SolrozoCAMConstants;

using Solrozo.BaseUI;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation {
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI {

        /// <summary>
        /// Returns true only when the IsOnline branch runs and killed is false once SendToWorkShop
        /// has returned. Subscribers receive any DocViewerCompleted notifications through
        /// RaiseSolrozoMessageEvent while the workshop send runs.
        /// </summary>
        public bool SendToDocViewer(string agiName, long waitForExit = 0L) {
            bool flag = false;
            bd managerScope = new bd();
            // The per-call scope object keeps a reference to this wrapper, and each per-nesting
            // scope below is linked back to it.
            managerScope.vm = this;
            Log.WriteLog(LogEventType.Debug, "SolrozoCam Wrapper SendToDocViewer : " + agiName + " requested", "", "");
            if (IsOnline) {
                ErrorMessageList = new ConcurrentBag<string>();
                managerScope.nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
                // Only nestings at the Sequenced stage for this name are collected; a null or
                // empty list skips the per-nesting step and goes straight to the workshop send.
                List<long> list = managerScope.nestingManager.FindNestingRefList(agiName, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Sequenced);
                if (list != null && list.Count > 0) {
                    foreach (long item in list) {
                        be nestingScope = new be {
                            nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(item, "NESTING")
                        };
                        // An id whose NESTING entity cannot be loaded is skipped without any error
                        // being reported.
                        if (nestingScope.nesting != null) {
                            nestingScope.vn = managerScope;
                            // Wait blocks until the task finishes, so nestings are processed one
                            // at a time in list order before the next is fetched.
                            Task.Run(nestingScope.vo).Wait();
                        }
                    }
                }

                CancellationTokenSource s = new CancellationTokenSource();
                // Only the first running SolrozoCAMDocViewer process is used. When none is running
                // the id stays 0 and no started event is raised.
                int num = Process.GetProcessesByName("SolrozoCAMDocViewer").FirstOrDefault()?.Id ?? 0;
                if (num != 0) {
                    RaiseSolrozoCAMStarted(num);
                }

                // The handler is attached only for the duration of SendToWorkShop and detached
                // afterwards, so repeated calls do not add duplicate subscriptions to the
                // manager's event.
                managerScope.nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
                managerScope.nestingManager.SendToWorkShop(agiName, s.Token);
                // The result is taken from the killed field as it stands after the send returns,
                // not from a return value of SendToWorkShop.
                flag = !killed;
                managerScope.nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;
                Log.WriteLog(LogEventType.Debug, $"SolrozoCam Wrapper Result : {flag}", "", "");
            } else {
                flag = false;
                string text = "Flying Works not initialised";
                RaiseSolrozoCAMError(text);
                Log.WriteLog(LogEventType.Debug, "SolrozoCam Wrapper Error : " + text, "", "");
            }
            return flag;
        }

        /// <summary>
        /// Opens the tube part in the drafting editor. A preview is exported to emfFile only when
        /// the edit succeeds and the part's REV field has changed. A null solrozoTube leaves the
        /// result true, so nothing is opened and the call still reports success.
        /// </summary>
        public bool OpenDrafterTube(InterfaceSolrozoCam.IEntity solrozoTube, string emfFile) {
            Log.WriteLog(LogEventType.Debug, $"SolrozoCam Wrapper OpenDrafterTube : {solrozoTube}", "", "");
            bool flag = true;
            if (IsOnline) {
                ErrorMessageList = new ConcurrentBag<string>();
                if (solrozoTube != null) {
                    // REV is read before editing so a change made by the editor can be detected by
                    // comparing afterwards.
                    int num = SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt("REV");
                    global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorList = null;
                    // errorList starts null and is filled through the ref parameter when the edit
                    // request cannot be issued; RemoteRequest then receives it to decide and
                    // report the outcome.
                    IRemoteControlId remoteControlId = RemoteControl.EditReferenceTube(SolrozoCamHelper.ToEntity(solrozoTube), ref errorList);
                    Log.WriteLog(LogEventType.Debug, $"SolrozoCam Wrapper OpenDrafterTube : {remoteControlId}", "", "");
                    flag = RemoteRequest(remoteControlId, errorList, 0, null);
                    // REV is read again from a fresh conversion of the same entity, so the
                    // comparison sees the value after the edit.
                    if (flag && num != SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt("REV")) {
                        // The part manager is created with a default machine value, since only the
                        // preview export is needed here.
                        SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(_solrozoCamContext, default(SolrozoCamCuttingMachine));
                        ImplementationSolrozoCam.Entity tube = new ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoTube));
                        flag = solrozoCamPartManager.PartExportPreview(tube, emfFile);
                    } else {
                        // This branch also covers a successful edit that left REV unchanged, so
                        // the method returns false even though the editor session succeeded.
                        flag = false;
                    }
                }
                Log.WriteLog(LogEventType.Debug, $"SolrozoCam Wrapper Cut preview OK : {flag}", "", "");
            } else {
                flag = false;
                string text = "Flying Works not initialised";
                RaiseSolrozoCAMError(text);
                Log.WriteLog(LogEventType.Debug, "SolrozoCam Wrapper Error : " + text, "", "");
            }
            return flag;
        }

        /// <summary>
        /// Opens the tube layouts of one bar on the given machine for editing. Each layout's
        /// response is reported through RaiseSolrozoMessageEvent. The result reflects the last layout
        /// that returned a response.
        /// </summary>
        public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine) {
            Log.WriteLog(LogEventType.Debug, "SolrozoCam Wrapper OpenNestingTube : " + barGuid + " to be developed", "", "");
            bool flag = false;
            if (IsOnline) {
                ErrorMessageList = new ConcurrentBag<string>();
                SolrozoCamTubeManager solrozoCamTubeManager = new SolrozoCamTubeManager(_solrozoCamContext);
                // The machine's Id is used with the bar guid to select only that machine's nesting
                // entities.
                IEntityList entityList = SolrozoCamHelper.ToEntityList(solrozoCamTubeManager.FindNestingTube(barGuid, ((SolrozoCamBaseModel)solrozoCamCuttingMachine).Id));
                if (entityList != null && entityList.Count > 0) {
                    bool flag2 = false;
                    foreach (IEntity entity in entityList) {
                        // Any entity of type ALM_AGI_PDS_FILE causes RestoreToCutNesting to be
                        // called for the bar; it is called once per such entity, with the same bar
                        // guid each time.
                        if (entity.EntityType.Key == "ALM_AGI_PDS_FILE") {
                            solrozoCamTubeManager.RestoreToCutNesting(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), barGuid);
                            flag2 = true;
                        }
                    }
                    if (flag2) {
                        // The list is queried again after a restore so that the edit loop below
                        // works on the entities as they stand after restoration.
                        entityList = SolrozoCamHelper.ToEntityList(solrozoCamTubeManager.FindNestingTube(barGuid, ((SolrozoCamBaseModel)solrozoCamCuttingMachine).Id));
                    }
                    // One error list is shared across all iterations and passed by ref to each
                    // EditNestingTube call.
                    global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorList = null;
                    foreach (IEntity current in entityList) {
                        int val = 0;
                        // When a nesting is flagged as being machined, the user is warned and a
                        // nonzero value is passed to RemoteRequest instead of 0; the edit is still
                        // attempted.
                        if (current.GetFieldValueAsLong("MACHINING_IN_PROGRESS") == 1) {
                            string text = Traduction.TradWord("Prgress_Machining") + " : " + Traduction.TradWord("SolrozoCAM_Edit");
                            RaiseSolrozoCAMError(text);
                            val = 5000;
                        }
                        IRemoteControlId remoteControlId = RemoteControl.EditNestingTube(current, ref errorList);
                        Log.WriteLog(LogEventType.Debug, $"SolrozoCam Wrapper OpenNestingTube : {remoteControlId}", "", "");
                        if (RemoteRequest(remoteControlId, errorList, val, null)) {
                            // The response is looked up by the request id and removed once read,
                            // so each response is consumed exactly once; a missing or null
                            // response leaves flag unchanged.
                            if (_nestingResponses.TryGetValue(remoteControlId, out IRemoteNestingResponse value)) {
                                _nestingResponses.Remove(remoteControlId);
                                if (value != null) {
                                    // Later layouts overwrite this value, so a failure on one
                                    // layout can be hidden by a success on a later one.
                                    flag = value.Status == RemoteStatus.SUCCESS;
                                    if (flag) {
                                        NestingTubeEditResponse nestingTubeEditResponse = new NestingTubeEditResponse {
                                            BarGuid = barGuid,
                                            CreatedNestingIdList = value.CreatedNestingIdList.ToList(),
                                            DeletedNestingIdList = value.DeletedNestingIdList.ToList(),
                                            ModifiedNestingIdList = value.ModifiedNestingIdList.ToList()
                                        };
                                        List<int> createdNestingIdList = nestingTubeEditResponse.CreatedNestingIdList;
                                        if (createdNestingIdList != null && createdNestingIdList.Count > 0) {
                                            // Guids are updated only when the editor created new
                                            // nestings; modified or deleted ids alone do not
                                            // trigger it.
                                            UpdateNestingGuid(nestingTubeEditResponse, barGuid);
                                        }
                                        RaiseSolrozoMessageEvent(NestingTubeEditResponse.Serialize(nestingTubeEditResponse));
                                    }
                                }
                            }
                        } else {
                            if (errorList != null && errorList.Count > 0) {
                                // All collected error messages are joined with newlines into a
                                // single error event.
                                string text2 = string.Join(Environment.NewLine, errorList.Select((global::Solrozo.BaseUI.ErrorMessage.IErrorMessage item) => item.Message));
                                RaiseSolrozoCAMError(text2);
                            }
                            // A failed request stops the loop, so the remaining layouts of the bar
                            // are not opened and flag keeps its last value.
                            break;
                        }
                    }
                }
                Log.WriteLog(LogEventType.Debug, $"SolrozoCam Wrapper Result : {flag}", "", "");
            } else {
                string text3 = "Flying Works not initialised";
                RaiseSolrozoCAMError(text3);
                Log.WriteLog(LogEventType.Debug, "SolrozoCam Wrapper Error : " + text3, "", "");
            }
            // Returns false when offline, when no nesting is found for the bar, or when no layout
            // produced a successful response.
            return flag;
        }
    }
}
