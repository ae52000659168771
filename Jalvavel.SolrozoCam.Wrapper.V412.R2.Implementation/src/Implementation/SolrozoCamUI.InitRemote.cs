/*
 * Starts and supervises a remote-controlled CAM session for SolrozoCamUI. InitRemote builds launch
 * parameters for the measure unit and language and calls _remoteControl.Init at most once per
 * instance, guarded by _launchProcess. On success it subscribes this class's handlers to the
 * remote control's events through AddEvents, and RemoveEvents detaches them. RemoteRequest blocks
 * the caller until a request id is answered: it registers the id in the shared _artifactIds map
 * and polls until a handler removes it. The nesting handlers also record replies in
 * _nestingResponses, keyed by request id, while OnConnectedStatusEvent sets the _startProcessCut
 * flag that WaitConnection polls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Actcut.TubeModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Core   = ValvoNia.Base;
using Enum   = ValvoNia.Base.Enums;
using Params = ValvoNia.Base.Param;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    using System.Collections.Concurrent;

    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private bool InitRemote()
        {
            IRemoteControlParamList @params = null;
            string errorMessage = null;
            SolrozoCamUtil util = new SolrozoCamUtil();

            // Only the metric setting maps to METRIC; every other Core.Param.Unite value is sent
            // as INCH.
            string langue = Core.Param.Unite == Enum.Unite.Metrique ? "METRIC" : "INCH";

            Core.Log.WriteLog(Enum.LogEventType.Debug, "SolrozoCamUI.Init - begin", "", "");

            // Both parameters go in the LAUNCH section passed to Init; the DEFAULT_UNIT entry
            // carries the language string that GetLanguageString derives from
            // Core.Variables.Langue.
            @params = new RemoteControlParamList();
            @params.AddParam(new RemoteControlParam("LAUNCH", "DEFAULT_MEASURE_UNIT",                   langue));
            @params.AddParam(new RemoteControlParam("LAUNCH", "DEFAULT_UNIT",                           GetLanguageString(Core.Variables.Langue)));

            bool ok = false;
            try
            {
            // The user id is set on the context before the context is handed to Init; this
            // assignment runs on every call, even when the process was already launched.
            _solrozoCamContext.Context.ToContext().UserId = _solrozoCamUser.Id;

            // _launchProcess is set right after the first attempt, even if Init failed, so any
            // later InitRemote call skips Init and returns false without retrying.
            if (!_launchProcess)
            {
                ok = _remoteControl.Init(_solrozoCamContext.Context.ToContext(), util.SolrozoCamBinPath, @params, ref errorMessage);
                _launchProcess = true;
                if (!ok)
                {
                    // Init reports its failure text through the ref parameter; it is queued in
                    // ErrorMessageList for the UI and logged.
                    ErrorMessageList.Add(errorMessage);
                    Core.Log.WriteLog(Enum.LogEventType.Debug, "SolrozoCamUI.Init : " + errorMessage, "", "");
                }
                else
                {
                    // Callbacks are hooked only after a successful Init, because that is when
                    // _remoteControl has a running connection to report on.
                    AddEvents();
                }
            }
            }catch (Exception e)
            {
                // Every exception is logged; ok keeps its current value, which is false unless
                // Init had already returned true before the exception.
                Core.Log.WriteLog(e,"SolrozoCamUI.Init : Exception", "", false);
                // Only a MissingMethodException is reported to the user, through
                // RaiseSolrozoCAMError with a unit-setting message; other exception types are only
                // logged.
                if (e is MissingMethodException)
                {

                    string msg = "SolrozoCamUI.Init : Exception (SolrozoCam is only available for user Metric AND Unit) ";
                    RaiseSolrozoCAMError(msg);
                    ok = false;
                }
            }


            Core.Log.WriteLog(Enum.LogEventType.Debug, $"SolrozoCamUI.Init : return: {ok}", "", "");

            // True only when this call ran Init and Init succeeded.
            return ok;
        }

        /// <summary>
        /// Two remote events share one handler here: OnEditSequencedNestingEvent and
        /// OnSequenceNestingEvent both go to EditNestingResponse. The null check makes the method a
        /// no-op while _remoteControl is unset.
        /// </summary>
        private void AddEvents()
        {
            if (_remoteControl == null) return;

            _remoteControl.OnConnectedStatusEvent                += OnConnectedStatusEvent;
            _remoteControl.OnEditNestingTubeEvent                += EditNestingTubeEvent;
            _remoteControl.OnEditToolingNestingEvent             += EditToolingResponse;
            _remoteControl.OnEditMachinableTubeEvent             += EditMachinableTubeResponse;
            _remoteControl.OnEditMachinablePartEvent             += EditMachinablePartEvent;
            _remoteControl.OnEditOffcutEvent                     += EditOffcutEvent;
            _remoteControl.OnChangeUserEvent                     += EditChangeUserEvent;
            _remoteControl.OnEditResourceEvent                   += EditResourceEvent;
            _remoteControl.OnEditResourceInfoEvent               += EditResourceInfoEvent;
            _remoteControl.OnEdit3DResourceInfoEvent             += Edit3DResourceInfoEvent;
            _remoteControl.OnEditSequencedNestingEvent           += EditNestingResponse;
            _remoteControl.OnEdit3DResourceEvent                 += Edit3DResourceEvent;
            _remoteControl.OnEdit3DResourceParameterEvent        += Edit3DResourceParameterEvent;
            _remoteControl.OnEditReferenceTubeEvent              += Edit3DReferenceTubeEvent;
            _remoteControl.OnSequenceNestingEvent                += EditNestingResponse;
            _remoteControl.OnEditResourceParameterEvent          += EditResourceParameterEvent;
            _remoteControl.OnEditNestingEvent                    += EditNestingNestingEvent;
            _remoteControl.OnCreateNestingEvent                  += EditCreateNestingEvent;
        }

        /// <summary>
        /// The detach order differs from AddEvents, which does not matter for -=, and detaching a
        /// handler that was never attached leaves the event unchanged.
        /// </summary>
        private void RemoveEvents()
        {
            if (_remoteControl == null) return;
            _remoteControl.OnConnectedStatusEvent                -= OnConnectedStatusEvent;
            _remoteControl.OnEdit3DResourceInfoEvent             -= Edit3DResourceInfoEvent;
            _remoteControl.OnEditNestingEvent                    -= EditNestingNestingEvent;
            _remoteControl.OnEditOffcutEvent                     -= EditOffcutEvent;
            _remoteControl.OnEditResourceInfoEvent               -= EditResourceInfoEvent;
            _remoteControl.OnEditMachinableTubeEvent             -= EditMachinableTubeResponse;
            _remoteControl.OnSequenceNestingEvent                -= EditNestingResponse;
            _remoteControl.OnEditResourceParameterEvent          -= EditResourceParameterEvent;
            _remoteControl.OnEditReferenceTubeEvent              -= Edit3DReferenceTubeEvent;
            _remoteControl.OnEditMachinablePartEvent             -= EditMachinablePartEvent;
            _remoteControl.OnChangeUserEvent                     -= EditChangeUserEvent;
            _remoteControl.OnEdit3DResourceEvent                 -= Edit3DResourceEvent;
            _remoteControl.OnCreateNestingEvent                  -= EditCreateNestingEvent;
            _remoteControl.OnEdit3DResourceParameterEvent        -= Edit3DResourceParameterEvent;
            _remoteControl.OnEditSequencedNestingEvent           -= EditNestingResponse;
            _remoteControl.OnEditNestingTubeEvent                -= EditNestingTubeEvent;
            _remoteControl.OnEditResourceEvent                   -= EditResourceEvent;
        }

        /// <summary>
        /// Blocks the calling thread in 100 ms steps until OnConnectedStatusEvent sets
        /// _startProcessCut; there is no timeout, so the method returns only once connected, and
        /// then always true.
        /// </summary>
        private bool WaitConnection()
        {

            while (!_startProcessCut)
                System.Threading.Thread.Sleep(100);
            return true;
        }

        /// <summary>
        /// Returns true only once the request's id has left _artifactIds. A null id means the
        /// request was not issued: the supplied errors are copied into ErrorMessageList and logged,
        /// and the result is false. timeout, in milliseconds, only matters when processName is
        /// given; with the default of 0, WaitForExit does not wait.
        /// </summary>
        private bool RemoteRequest(IRemoteControlId id, IErrorMessageList errors, int timeout = 0, string processName = null)
        {
            bool result = false;

            if (id == null)
            {
                if(errors != null && errors.Count > 0)
                {
                    foreach (IErrorMessage err in errors)
                    {
                        ErrorMessageList.Add(err.Message);
                        Core.Log.WriteLog(Enum.LogEventType.Debug, "SolrozoCamUI.RemoteRequestTask : " + err.Message, "", "");
                    }
                }
            }
            else
            {
                // The wait runs on a pool thread, but task.Wait below blocks the caller until it
                // ends, so the call is synchronous overall. Exceptions inside are caught in the
                // task and raised as errors, which leaves result false.
                Task task = Task.Run(delegate 
                {
                    
                    IRemoteControlId recoveryId;
                    if (id != null)
                    {
                        // TryAdd leaves an existing entry unchanged, so reusing a pending id joins
                        // the same wait rather than failing.
                        _artifactIds.TryAdd(id, id);
                    }

                    try
                    {
                        if (!string.IsNullOrEmpty(processName))
                        {
                            // For each live process with that name, the wait is bounded by
                            // timeout, and the id is then dropped so the loop below ends even
                            // without a reply event. Example: one running process and timeout 5000
                            // give up to 5 s of waiting, then the id is removed and result becomes
                            // true.
                            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(processName))
                            {
                                if (!process.HasExited)
                                {
                                    process.WaitForExit(timeout);
                                    _artifactIds.TryRemove(id, out recoveryId);
                                }
                            }
                        }

                        // The request counts as answered only when its event handler removes the
                        // id from _artifactIds. Every handler for a request type must call
                        // TryRemove, or this loop spins forever.
                        while (_artifactIds.ContainsKey(id))
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        // Reached only after the id was removed, either by a reply handler or by
                        // the process wait above.
                        result = true;
                    }
                    catch (SolrozoCamRemoteExit e)
                    {
                        // SolrozoCamRemoteExit and other exceptions are handled the same way and
                        // differ only in the log text.
                        RaiseSolrozoCAMError(e.Message + Environment.NewLine + e.StackTrace);
                        Core.Log.WriteLog(e, "SolrozoCamUI.RemoteRequestTask : SolrozoCamRemoteExit", "", false);
                    }
                    catch (Exception e)
                    {
                        RaiseSolrozoCAMError(e.Message + Environment.NewLine + e.StackTrace);
                        Core.Log.WriteLog(e, "SolrozoCamUI.RemoteRequestTask : Exception", "", false);
                    }
                });
                try
                {
                    task.Wait();
                }
                catch (OperationCanceledException ex)
                {
                    ErrorMessageList.Add(string.Format(StringConstant.TimeOutError, ex.Message));
                    Core.Log.WriteLog(ex, "SolrozoCamUI.RemoteRequestTask : TaskCanceledException", "", false);
                }
            }
            return result;
        }

        #region Events

        /// <summary>
        /// Sets the flag that WaitConnection polls, releasing any thread blocked there.
        /// </summary>
        private void OnConnectedStatusEvent()
        {
            _startProcessCut = true;
        }

        /// <summary>
        /// Each simple handler shows the response and then removes the id, which ends the
        /// RemoteRequest wait for that request; TryRemove on an id that is not present changes
        /// nothing.
        /// </summary>
        private void EditChangeUserEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditChangeUserEvent,id,response);
            _artifactIds.TryRemove(id, out recoveryId);
        }

        private void EditResourceParameterEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditResourceParameterEvent, id, response);
            _artifactIds.TryRemove(id, out recoveryId);
        }

        private void EditResourceEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditResourceEvent, id, response);
            _artifactIds.TryRemove(id, out recoveryId);
        }

        private void EditMachinablePartEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditMachinablePartEvent, id, response);
            _artifactIds.TryRemove(id, out recoveryId);
        }
        
        private void EditOffcutEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditOffcutEvent, id, response);
            _artifactIds.TryRemove(id, out recoveryId);
        }

        /// <summary>
        /// On SUCCESS, an IRemoteNestingResponse is stored once per id and a duplicate is ignored;
        /// a success response of another type stores nothing, ERROR stores null, and other statuses
        /// store nothing. The id is removed last, so that when RemoteRequest returns,
        /// _nestingResponses already holds the entry.
        /// </summary>
        private void EditCreateNestingEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditCreateNestingEvent, id, response);
            if (response.Status == RemoteStatus.SUCCESS)
            {
                IRemoteNestingResponse cast = response as IRemoteNestingResponse;
                if (cast != null)
                {
                    if (!_nestingResponses.ContainsKey(id))
                    {
                        _nestingResponses.Add(id, cast);
                    }
                }
            }
            else if (response.Status == RemoteStatus.ERROR)
            {      
                _nestingResponses.Add(id, null);
            }
            _artifactIds.TryRemove(id, out recoveryId);
        }
        
        /// <summary>
        /// Works like EditCreateNestingEvent, except that the success branch adds the response
        /// without first checking for an existing entry.
        /// </summary>
        private void EditNestingNestingEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditNestingEvent, id, response);
            if (response.Status == RemoteStatus.SUCCESS)
            {
                IRemoteNestingResponse cast = response as IRemoteNestingResponse;
                if (cast != null)
                {
                    _nestingResponses.Add(id, cast);
                }
            }
            else if (response.Status == RemoteStatus.ERROR)
            {      
                _nestingResponses.Add(id, null);
            }
            _artifactIds.TryRemove(id, out recoveryId);
        }

        private void EditNestingResponse(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditNestingResponse, id, response);
            // Sequencing replies store only null, so for these requests _nestingResponses records that a reply
            // arrived but holds no nesting data.
            if (response.Status == RemoteStatus.SUCCESS || response.Status == RemoteStatus.ERROR)
            {
                _nestingResponses.Add(id, null);
            }
            _artifactIds.TryRemove(id, out recoveryId);
        }

        /// <summary>
        /// Like the other simple handlers, it shows the response and releases the waiting request,
        /// storing nothing.
        /// </summary>
        private void EditMachinableTubeResponse(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditMachinableTubeEvent, id, response);
            _artifactIds.TryRemove(id, out recoveryId);
        }

        private void EditToolingResponse(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            ShowResponse(StringConstant.EditToolingResponse, id, response);
            _artifactIds.TryRemove(id, out recoveryId);
        }
        #endregion
    }
}
