/*
 * Drives tube editing in the CAM application through its remote control and reports results back
 * to the caller. OpenDrafterTube opens a tube reference in the drafter and exports a preview only
 * when the edit changed that reference. OpenNestingTube opens each nesting found for a bar on a
 * cutting machine and raises a serialized response listing the created, deleted and modified
 * nesting ids. Both methods reset ErrorMessageList, send a remote request and block in
 * WaitForResponse, then report failures through RaiseSolrozoCAMError and the log. Init passes unit
 * and device parameters to the remote control at most once and, on success, attaches the reply
 * handlers through RegisterEvent.
 */
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Entity = Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.Entity;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region Public methods
        /// <summary>
        /// Opens a tube part in the CAM drafter and, when the edit changed its reference, exports a
        /// preview to emfFile. Returns true when solrozoTube is null, since nothing is attempted.
        /// </summary>
        public bool OpenDrafterTube(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoTube, string emfFile)
        {
            IRemoteControlId editTubeRemoteId;
            IErrorMessageList errorMessageList = null;
            string errorMessage;
            Log.WriteLog(LogEventType.Information, string.Format("[WRAPPER&MODEL]\ttubeId[{0}]", solrozoTube), "", "");

            var bResult = true;

            if (IsSolrozoCamStarted)
            {
                // A fresh bag is created for each call, so messages from an earlier request are
                // not shown again.
                ErrorMessageList = new ConcurrentBag<string>();
                if (solrozoTube != null)
                {
                    // The reference value is captured before the edit so it can be compared
                    // afterwards. That comparison is how the method detects that the drafter
                    // actually produced a new reference.
                    var alamaCamTubeRef = SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt(RscReference);

                    editTubeRemoteId = SolrozoCamRemoteControl.EditReferenceTube(SolrozoCamHelper.ToEntity(solrozoTube), ref errorMessageList);

                    Log.WriteLog(LogEventType.Information, string.Format("[WRAPPER&MODEL]\ttubeId[{0}]", editTubeRemoteId), "", "");

                    // Blocks until the remote edit answers or WaitForResponse gives up. Any
                    // messages the remote call put into errorMessageList are handed over with it.
                    bResult = WaitForResponse(editTubeRemoteId, errorMessageList);

                    // The entity is converted again and its reference re-read after the wait. For
                    // example, a reference of 12 before and 15 after triggers the export, while 12
                    // and 12 does not.
                    if (bResult && alamaCamTubeRef != SolrozoCamHelper.ToEntity(solrozoTube).GetFieldValueAsInt(RscReference))
                    {
                        // The part manager is built only on this path, so no preview work happens
                        // when the edit failed or changed nothing.
                        var alamaCamPartManager = new SolrozoCamPartManager(_SolrozoCamContext, null);

                        var amcTube = new Entity(SolrozoCamHelper.ToEntity(solrozoTube));
                        bResult = alamaCamPartManager.PartExportPreview(amcTube, emfFile);
                    }
                    else
                    {
                        // Covers both a failed or timed-out wait and an unchanged reference, so
                        // the caller cannot tell these two cases apart from the return value.
                        bResult = false;
                    }
                }
                Log.WriteLog(LogEventType.Information, string.Format("[WRAPPER&MODEL]\ttube result:{0}", bResult), "", "");
            }
            else
            {
                // When the CAM side is not started, the call fails without touching solrozoTube,
                // even if it is null.
                bResult = false;

                errorMessage = "SolrozoCam is not initialized (tube drafter)";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "[WRAPPER&MODEL]\t" + errorMessage, "", "");
            }

            return bResult;
        }


        public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            SolrozoCamTubeManager alamaCamTubeManager;
            IEntityList nestingTubes;
            IErrorMessageList errorMessageList = null;
            string errorMessage;

            Log.WriteLog(LogEventType.Information, "[WRAPPER&MODEL]\tnestingTube[" + barGuid + "]", "", "");
            bool bEditRemoteResult = false;

            if (IsSolrozoCamStarted)
            {

                ErrorMessageList = new ConcurrentBag<string>();
                alamaCamTubeManager = new SolrozoCamTubeManager(_SolrozoCamContext);
                // Nestings are looked up by bar guid and machine id. If none are found, nothing is
                // edited and the method returns false.
                nestingTubes = SolrozoCamHelper.ToEntityList(alamaCamTubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
                if (nestingTubes != null && nestingTubes.Count > 0)
                {
                    bool bFlagEditTubes = false;
                    foreach (var entity in nestingTubes)
                    {
                        // RestoreToCutNesting is called once for every entity of this type, each
                        // time with the same barGuid.
                        if (entity.EntityType.Key == "ENTITY_TYPE_TUBE_EDIT_ALREADY_CUT_NESTING")
                        {
                            alamaCamTubeManager.RestoreToCutNesting(SolrozoCamHelper.ToContext(_SolrozoCamContext.Context), barGuid);
                            bFlagEditTubes = true;
                        }
                    }

                    if (bFlagEditTubes)
                    {
                        // The list is fetched again because the restore may have replaced the
                        // entities that were read before it.
                        nestingTubes = SolrozoCamHelper.ToEntityList(alamaCamTubeManager.FindNestingTube(barGuid, solrozoCamCuttingMachine.Id));
                    }


                    foreach (var bar in nestingTubes)
                    {
                        // Each bar is edited in turn. errorMessageList is passed by reference to
                        // every request, so it carries whatever the latest remote call left in it.
                        var nestDataFileStatus = bar.GetFieldValueAsLong("NEST_DATA_FILE_STATUS");
                        var iSleepTime = 0;
                        if (nestDataFileStatus == 1)
                        {
                            // waiting CreateNewBar because the bar was not registered yet
                            var waitingMessage = ValvoNia.Base.Traduction.TradWord("Nesting") + " : " +
                                                 ValvoNia.Base.Traduction.TradWord("Update in progress");
                            RaiseSolrozoCAMError(waitingMessage);
                            // A bar with status 1 gets an extra 5000 passed to WaitForResponse,
                            // giving the bar time to be registered before the edit is awaited.
                            iSleepTime = 5000;
                        }


                        IRemoteControlId remoteId = SolrozoCamRemoteControl.EditNestingTube(bar, ref errorMessageList);

                        Log.WriteLog(LogEventType.Information, string.Format(" [WRAPPER&MODEL]\tremote bar edit id:{0}", remoteId), "", "");

                        if (WaitForResponse(remoteId, errorMessageList, iSleepTime))
                        {
                            // The reply is looked up by the request id and removed once read, so
                            // _dicSolrozoCamReplies does not keep entries for finished requests.
                            if (_dicSolrozoCamReplies.TryGetValue(remoteId, out var remoteNestingRequest))
                            {
                                _dicSolrozoCamReplies.Remove(remoteId);

                                if (remoteNestingRequest != null)
                                {
                                    // The result is overwritten for every bar, so the returned
                                    // value reflects the last bar whose reply was read, not all of
                                    // them.
                                    bEditRemoteResult = remoteNestingRequest.Status == RemoteStatus.SUCCESS;

                                    if (bEditRemoteResult)
                                    {
                                        var nestingTubeEditResponse = new NestingTubeEditResponse
                                        {
                                            BarGuid = barGuid,
                                            CreatedNestingIdList = remoteNestingRequest.CreatedNestingIdList.ToList(),
                                            DeletedNestingIdList = remoteNestingRequest.DeletedNestingIdList.ToList(),
                                            ModifiedNestingIdList =
                                                remoteNestingRequest.ModifiedNestingIdList.ToList()
                                        };
                                        // The property pattern is true only when the list is
                                        // non-null and holds at least one id, so the guid update
                                        // runs only when new nestings were created.
                                        if (nestingTubeEditResponse.CreatedNestingIdList is { Count: > 0 })
                                        {
                                            UpdateNestingGuid(nestingTubeEditResponse, barGuid);
                                        }

                                        // Callers receive the outcome as a serialized message
                                        // event, which is sent only for a successful reply.
                                        RaiseSolrozoMessageEvent(NestingTubeEditResponse.Serialize(nestingTubeEditResponse));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Remote error messages are joined into one text, one per line, before
                            // being raised to the user.
                            if (errorMessageList != null && errorMessageList.Count > 0)
                            {
                                var errorMessageToDisplay = string.Join(Environment.NewLine,
                                    errorMessageList.Select(item => item.Message));
                                RaiseSolrozoCAMError(errorMessageToDisplay);
                            }
                            // The first failed wait stops the loop. With three bars where the
                            // second fails, the result comes from the first bar and the third is
                            // never opened.
                            break;
                        }
                    }
                }
                Log.WriteLog(LogEventType.Information, string.Format("[WRAPPER&MODEL]\tbEditRemoteResult:{0}", bEditRemoteResult), "", "");
            }
            else
            {
                errorMessage = "SolrozoCam is not initialized (tube nesting)";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "[WRAPPER&MODEL]\t" + errorMessage, "", "");
            }

            return bEditRemoteResult;
        }
        #endregion
        #region internal methods
        private bool Init()
        {
            const string UNIT_PARAM = "UNIT";
            const string METRIC_UNIT = "METRIC";
            const string IMPERIAL_UNIT = "IMPERIAL";
            SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
            Log.WriteLog(LogEventType.Information, "[WRAPPER&MODEL]\tInitialisation", "", "");
            RemoteControlParamList remoteControlParamList =
                new RemoteControlParamList();

            string solrozoCamUnitParamValue;
            // Only the metric setting maps to METRIC; every other unit value is sent as IMPERIAL.
            if (Param.Unite == Unite.Metrique)
            {
                solrozoCamUnitParamValue = METRIC_UNIT;
            }
            else
            {
                solrozoCamUnitParamValue = IMPERIAL_UNIT;
            }

            remoteControlParamList.AddParam(new RemoteControlParam(GROUP_PARAM,
                UNIT_PARAM, solrozoCamUnitParamValue));
            // The second parameter carries the device name for the current language under the link
            // configuration key.
            remoteControlParamList.AddParam(new
                RemoteControlParam(GROUP_PARAM,
                ATcLinkCfgParam.szParamWithKey, GetDeviceName(Variables.Langue)));

            var bResult = false;
            string szMsg = null;

            try
            {
                // The user id is set on the context before the remote control is initialized, so
                // the session starts under the current user.
                SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).UserId = _SolrozoCamUser.Id;
                // The remote control is initialized at most once; _isRscReplyRunning is set even when Init fails,
                // so a failed start is not retried by a later call.
                if (_isRscReplyRunning == false)
                {
                    // Initialization RemoteControl 
                    bResult = _RemoteControl.Init(SolrozoCamHelper.ToContext(_SolrozoCamContext.Context),
                        solrozoCamUtil.SolrozoCamBinPath, remoteControlParamList, ref szMsg);
                    _isRscReplyRunning = true;

                    if (bResult == false)
                    {
                        ErrorMessageList.Add(szMsg);
                        Log.WriteLog(LogEventType.Information, "[WRAPPER&MODEL]\t" + szMsg, "", "");
                    }
                    else
                    {
                        // Handlers are attached only after a successful start. Because of the
                        // guard above, they are attached at most once per instance.
                        RegisterEvent();
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception, "[WRAPPER&MODEL]\terror when initializing SolrozoCam", "", false);
                // Only a MissingMethodException is shown to the user. Other exceptions are only
                // logged, and bResult keeps its value at the time of the throw, which is true if
                // the exception came from RegisterEvent.
                if (exception is MissingMethodException)
                {
                    var errorMessage = "The installed SolrozoCam version is not supported";
                    RaiseSolrozoCAMError(errorMessage);
                    bResult = false;
                }
            }

            Log.WriteLog(LogEventType.Information, string.Format("[WRAPPER&MODEL]\tInitialisation result:{0}", bResult), "",
                "");
            return bResult;
        }

        private void RegisterEvent()
        {
            // Without a remote control there is nothing to subscribe to, so the method returns
            // quietly.
            if (_RemoteControl == null)
            {
                return;
            }

            _RemoteControl.OnConnectedStatusEvent += HandleConnectedStatus;
            _RemoteControl.OnEditMachinablePartEvent += HandleEditMachinablePartResponse;
            _RemoteControl.OnEdit3DResourceInfoEvent += HandleEdit3DResourceInfoResponse;
            _RemoteControl.OnEdit3DResourceEvent += HandleEdit3DResourceResponse;
            _RemoteControl.OnEditOffcutEvent += HandleEditOffcutResponse;
            _RemoteControl.OnEditNestingEvent += HandleEditNestingResponse;
            _RemoteControl.OnChangeUserEvent += HandleChangeUserResponse;
            _RemoteControl.OnEditReferenceTubeEvent += HandleEditReferenceTubeResponse;
            _RemoteControl.OnEditNestingTubeEvent += HandleEditNestingTubeResponse;
            _RemoteControl.OnEditToolingNestingEvent += HandleOnEditToolingNestingEvent;
            _RemoteControl.OnEditResourceParameterEvent += HandleEditResourceParameterResponse;
            // HandleSequenceNestingResponse handles both this event and OnSequenceNestingEvent
            // below, so both reply kinds go through one handler.
            _RemoteControl.OnEditSequencedNestingEvent += HandleSequenceNestingResponse;
            _RemoteControl.OnEdit3DResourceParameterEvent += HandleEdit3DResourceParameterResponse;
            _RemoteControl.OnEditResourceEvent += HandleEditResourceResponse;
            _RemoteControl.OnEditResourceInfoEvent += HandleEditResourceInfoResponse;
            _RemoteControl.OnEditMachinableTubeEvent += HandleEditMachinableTubeResponse;
            _RemoteControl.OnCreateNestingEvent += HandleCreateNestingResponse;
            _RemoteControl.OnSequenceNestingEvent += HandleSequenceNestingResponse;
        }
        #endregion
    }
}
