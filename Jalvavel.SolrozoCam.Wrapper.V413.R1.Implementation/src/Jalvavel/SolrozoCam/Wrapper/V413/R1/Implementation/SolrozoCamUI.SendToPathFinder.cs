/*
 * Hands nestings and tubes to the external CAM editors over the remote-control link and reports
 * results back through events and a boolean return. Each public method first checks IsRemoteReady;
 * when it is false the method raises the same license error, logs it and returns false. When the
 * link is ready, each method replaces ErrorMessageList with an empty bag, then prepares entities
 * (cleanups, draft restores), opens or exports them and reports the outcome. Cleanup helpers run
 * on the thread pool but are awaited with Wait, so each one finishes before the next step or the
 * export begins.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using Wpm.Implement.Manager;
 
using Actcut.NestingManager;

using ValvoNia.Base;
using Jalvavel.Solrozo.Base;

using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base.Enums;
using System.Diagnostics;

using Actcut.ActcutRemoteControl;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Returns true whenever the remote link is ready, whatever the export does, and false only
        /// on the license error path. Ids from nestingToSequenceList are looked up as
        /// HISTORY_NESTING and cleaned with CleanTree, while ids from nestingToEditList are looked
        /// up as NESTING__PLATE and cleaned with CleanNestingContentsAndProperties. An id that
        /// matches no entity is skipped without any message.
        /// </summary>
        public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0L)
        {
            string errorMessage = null;
            Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI SendToPathFinder() nestingToSequenceList={0} nestingToEditList={1}", nestingToSequenceList != null ? nestingToSequenceList.Count : 0, nestingToEditList != null ? nestingToEditList.Count : 0), "", "");
            bool result = true;
            if (IsRemoteReady)
            {
                // A fresh bag means errors gathered by an earlier call are not reported again for
                // this one.
                ErrorMessageList = new ConcurrentBag<string>();
                // When both lists are null or empty, nothing is cleaned or exported and the method
                // still returns true.
                if ((nestingToSequenceList != null && nestingToSequenceList.Count > 0) || (nestingToEditList != null && nestingToEditList.Count > 0))
                {
                    // Every nesting found in either list is added here and passed to
                    // ExportDocumentList below.
                    List<long> nestingToExport = new List<long>();
                    if (nestingToSequenceList != null)
                    {
                        foreach (var item in nestingToSequenceList)
                        {
                            long refNesting = item;
                            var nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "HISTORY_NESTING");
                            if (nesting != null)
                            {
                                // Wait blocks until the cleanup ends, so the nesting is cleaned
                                // before it is exported; an exception thrown by the cleanup
                                // surfaces here wrapped in an AggregateException.
                                Task.Run(() => CleanTree(nesting.Key)).Wait();
                                nestingToExport.Add(refNesting);
                            }
                        }
                    }

                    // The manager is used only for the export below, so creating it before or
                    // after the sequence cleanup makes no difference to that step.
                    SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(solrozoCamContext);

                    if (nestingToEditList != null)
                    {
                        foreach (var item in nestingToEditList)
                        {
                            long refNesting = item;
                            var nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "NESTING__PLATE");
                            if (nesting != null)
                            {
                                Task.Run(() => CleanNestingContentsAndProperties(nesting.Key)).Wait();
                                // An id found in both lists is added twice, once by each loop, so
                                // it is exported twice.
                                nestingToExport.Add(refNesting);
                            }
                        }
                    }

                    // The message handler is attached only while the export runs, so messages the
                    // manager raises during the export reach this object's listeners.
                    nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                    nestingManager.ExportDocumentList(nestingToExport);
                    nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }

                Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI SendToPathFinder() result={0}", result), "", "");
            }
            else
            {
                result = false;
                errorMessage = "SolrozoCAM_error_inconsistent_license_manager_file";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.DEBUG, "SolrozoCamUI SendToPathFinder() " + errorMessage, "", "");
            }
            return result;
        }
        /// <summary>
        /// Looks up the closed nestings for agiName, cleans their splices and markings, reports a
        /// running SolrozoCAM process if one exists, then sends agiName to the workshop viewer. The
        /// result is read from IsBusy after SendToWorkShop returns: a busy state gives false.
        /// </summary>
        public bool SendToDocViewer(string agiName, long waitForExit = 0L)
        {
            bool result = false;
            string errorMessage = null;
            Log.WriteLog(LogEventType.DEBUG, "SolrozoCamUI SendToDocViewer() agiName=" + agiName + ".", "", "");
            if (IsRemoteReady)
            {
                // A fresh bag means errors gathered by an earlier call are not reported again for
                // this one.
                ErrorMessageList = new ConcurrentBag<string>();

                List<long> docViewerNestingListToOpen = null;
                SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                // Only closed (finished) nestings are cleaned before the workshop viewer
                // opens; a null or empty result skips the cleanup but the viewer is still opened.
                docViewerNestingListToOpen = nestingManager.FindNestingRefList(agiName, SolrozoConstants.PlateNesting.NestingStage.Closed);
                if (docViewerNestingListToOpen != null && docViewerNestingListToOpen.Count > 0)
                {
                    foreach (var refNesting in docViewerNestingListToOpen)
                    {
                        // Each id is fetched as NESTING__PLATE; an id with no matching entity is
                        // skipped without cleanup.
                        var nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "NESTING__PLATE");
                        if (nesting != null)
                        {
                            // Wait makes each cleanup finish before the next nesting is handled
                            // and before the viewer opens.
                            Task.Run(() => CleanSpliceAndMarkings(nesting.Key)).Wait();
                        }
                    }
                }

                // When several SolrozoCAM processes run, the first one returned is reported, and an
                // Id of 0 means none was found and no started event is raised.
                var procs = System.Diagnostics.Process.GetProcessesByName("SolrozoCAM");
                int SolrozoCAMProcessID = 0;
                if (!(procs.FirstOrDefault() == null))
                {
                    SolrozoCAMProcessID = procs.FirstOrDefault().Id;
                }

                if (SolrozoCAMProcessID != 0)
                {
                    RaiseSolrozoCAMStarted(SolrozoCAMProcessID);
                }

                // The source is local and is never cancelled here, so the token passed to
                // SendToWorkShop is never signalled by this method.
                CancellationTokenSource token = new CancellationTokenSource();
                // Appeler Docviewer
                nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
                nestingManager.SendToWorkShop(agiName, token.Token);
                // The result depends on IsBusy as it stands right after SendToWorkShop, not on any
                // value returned by the viewer.
                result = !IsBusy;
                nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;

                Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI SendToDocViewer() result={0}", result), "", "");
            }
            else
            {
                result = false;
                errorMessage = "SolrozoCAM_error_inconsistent_license_manager_file";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.DEBUG, "SolrozoCamUI SendToDocViewer() " + errorMessage, "", "");
            }
            return result;
        }

        /// <summary>
        /// Ouvre le programmateur 2D sur le barre référence.
        /// </summary>
        /// <param name="solrozoTube">Barre référence à ouvrir.</param>
        /// <returns>True si OK.</returns>
        public bool OpenDrafterTube(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoTube, String emfFile)
        {
            // Permet d'uniformiser l'identification des erreurs dans les journaux.
            Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI OpenDrafterTube() {0}", solrozoTube), "", "");

            // Initialisation du résultat de la méthode.
            bool result = true;

            // A null solrozoTube leaves the result at true without opening anything.
            if (IsRemoteReady)
            {
                // Effacer la liste des erreurs de l'API.
                ErrorMessageList = new ConcurrentBag<string>();

                // Vérification si l'entité référence d'entrée n'est pas null. 
                if (solrozoTube != null)
                {
                    global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList tubeEditInErrorList = null;
                    // The tube's REF_TUBE value is saved before editing so that it can be compared
                    // with the value after the editor closes.
                    var refTubeIdEntry = SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt("REF_TUBE");

                    // EditReferenceTube fills tubeEditInErrorList by reference, and the list is
                    // then handed to RunProcessAndWait together with the session id.
                    Actcut.ActcutRemoteControl.IRemoteControlId sessionId = RemoteControlLink.EditReferenceTube(SolrozoCamHelper.ToEntity(solrozoTube), ref tubeEditInErrorList);
                    Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI OpenDrafterTube() {0}", sessionId), "", "");
                    // A false result here skips the comparison and the preview, and the method
                    // returns false.
                    result = RunProcessAndWait(sessionId, tubeEditInErrorList, 0, null);

                    if (result == true)
                    {
                        // Vérification si l'entité référence a été modifiée après ouverture du programmateur.
                        if (refTubeIdEntry != SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt("REF_TUBE"))
                        {
                            // The part manager is built only when REF_TUBE changed, and the Entity
                            // wrapper gives PartExportPreview the edited tube.
                            SolrozoCamPartManager partManager = new SolrozoCamPartManager(solrozoCamContext, null);
                            var entity = new Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoTube));
                            // For example, REF_TUBE 12 before and 15 after means the editor
                            // changed the tube, so the method returns whatever exporting the
                            // preview to emfFile reports.
                            result = partManager.PartExportPreview(entity, emfFile);
                        }
                        else
                        {
                            // An editor session that succeeds but leaves REF_TUBE unchanged (12
                            // before and 12 after) still makes the method return false.
                            result = false;
                        }
                    }
                }

                Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI OpenDrafterTube() result={0}", result), "", "");
            }
            else
            {
                result = false;
                string errorMessage = "SolrozoCAM_error_inconsistent_license_manager_file";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.DEBUG, "SolrozoCamUI OpenDrafterTube() " + errorMessage, "", "");
            }
            return result;
        }

        /// <summary>
        /// Finds the nesting tubes for barGuid on the given machine's Id, restores draft nestings
        /// first, then opens each nesting in the editor in turn. The result starts at false and
        /// stays false on the license path, on an empty lookup, or when no response is found;
        /// otherwise it reflects the status of the last response read.
        /// </summary>
        public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            Log.WriteLog(LogEventType.DEBUG, "SolrozoCamUI OpenNestingTube() barGuid=" + barGuid + ".", "", "");

            bool result = false;
            string errorMessage = null;

            if (IsRemoteReady)
            {
                ErrorMessageList = new ConcurrentBag<string>();

                SolrozoCamTubeManager tubeManager = new SolrozoCamTubeManager(solrozoCamContext);
                // The Id of solrozoCamCuttingMachine is read without a null check, so the machine
                // argument must not be null.
                Wpm.Implement.Manager.IEntityList bilanItem = SolrozoCamHelper.ToEntityList(tubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
                // A null or empty lookup skips all editing, and the method returns false.
                if (bilanItem != null && (bilanItem).Count > 0)
                {
                    bool restoreToCutNestingDone = false;
                    foreach (Wpm.Implement.Manager.IEntity item in bilanItem)
                    {
                        // RestoreToCutNesting acts on the whole barGuid, not on the item, and runs
                        // once per draft item, so two draft items mean two restores.
                        if (item.EntityType.Key == "DRAFT_NESTING__TUBE")
                        {
                            tubeManager.RestoreToCutNesting(SolrozoCamHelper.ToContext(solrozoCamContext.Context), barGuid);
                            restoreToCutNestingDone = true;
                        }
                    }

                    if (restoreToCutNestingDone)
                    {
                        // The list is fetched again so that the loop below works on the entities
                        // as they stand after the restore, not on the drafts.
                        bilanItem = SolrozoCamHelper.ToEntityList(tubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id)); // refresh after restore
                    }

                    // This one error list is passed by reference to every EditNestingTube call in
                    // the loop, so the errors read after a failure come from the latest call.
                    global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList nestingTubeEditErrorList = null;
                    foreach (Wpm.Implement.Manager.IEntity entity in bilanItem)
                    {
                        int duration = 0;
                        // An entity whose REF_TUBE equals 1 raises a translated error but is still
                        // opened, with 5000 passed as the wait duration instead of 0.
                        if (entity.GetFieldValueAsLong("REF_TUBE") == 1)
                        {
                            var nestingTubeEditErrorMessage = ValvoNia.Base.Traduction.TradWord("error_open_nesting") + "\r\n" + ValvoNia.Base.Traduction.TradWord("error_open_nesting_detail");
                            RaiseSolrozoCAMError(nestingTubeEditErrorMessage);
                            duration = 5 * 1000;
                        }

                        Actcut.ActcutRemoteControl.IRemoteControlId sessionId = RemoteControlLink.EditNestingTube(entity, ref nestingTubeEditErrorList);
                        Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI OpenNestingTube() sessionId={0}", sessionId), "", "");

                        if (RunProcessAndWait(sessionId, nestingTubeEditErrorList, duration, null))
                        {
                            Actcut.ActcutRemoteControl.IRemoteNestingResponse nestingResponse;
                            // Responses are stored by session id; the entry is removed once read
                            // so that it cannot be matched again, and a missing entry leaves
                            // result unchanged.
                            if (nestingResponses.TryGetValue(sessionId, out nestingResponse))
                            {
                                nestingResponses.Remove(sessionId);
                                if (nestingResponse != null)
                                {
                                    // The edit counts as successful only when Status equals
                                    // RemoteStatus's default (zero) value, and each response
                                    // overwrites result. For example, a success followed by a
                                    // non-default status ends with false.
                                    result = nestingResponse.Status == default(RemoteStatus);
                                    if (result)
                                    {
                                        // ToList copies the response's id sequences into new lists
                                        // for the response object.
                                        NestingTubeEditResponse nestingTubeEditResponse = new NestingTubeEditResponse
                                        {
                                            BarGuid = barGuid,
                                            CreatedNestingIdList = nestingResponse.CreatedNestingIdList.ToList(),
                                            DeletedNestingIdList = nestingResponse.DeletedNestingIdList.ToList(),
                                            ModifiedNestingIdList = nestingResponse.ModifiedNestingIdList.ToList()
                                        };

                                        if (nestingTubeEditResponse.CreatedNestingIdList != null && nestingTubeEditResponse.CreatedNestingIdList.Count > 0)
                                        {
                                            // Nesting fields are saved only when the edit created
                                            // new nestings; edits that only modify or delete
                                            // nestings skip this step.
                                            SaveNestingTubeFields(nestingTubeEditResponse, barGuid);
                                        }

                                        // One serialized response is raised for each entity whose
                                        // edit succeeds, so several entities give several
                                        // messages.
                                        RaiseSolrozoMessageEvent(NestingTubeEditResponse.Serialize(nestingTubeEditResponse));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A failed session stops the loop. For example, with three entities
                            // and a failure on the second, the third is never opened and result
                            // keeps the value set by the first.
                            if (nestingTubeEditErrorList != null && nestingTubeEditErrorList.Count > 0)
                            {
                                // Each error's Message goes on its own line, and all of them are
                                // raised as a single error.
                                errorMessage = string.Join(Environment.NewLine, nestingTubeEditErrorList.Select(item => item.Message));
                                RaiseSolrozoCAMError(errorMessage);
                            }
                            break;
                        }
                    }
                }

                Log.WriteLog(LogEventType.DEBUG, string.Format("SolrozoCamUI OpenNestingTube() result={0}", result), "", "");
            }
            else
            {
                // Unlike the other methods, this branch leaves result at its initial false instead
                // of setting it.
                errorMessage = "SolrozoCAM_error_inconsistent_license_manager_file";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.DEBUG, "SolrozoCamUI OpenNestingTube() " + errorMessage, "", "");
            }

            return result;
        }
    }
}
