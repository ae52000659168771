using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Actcut.ActcutModel;
using Actcut.TubeModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.ActcutRemoteControl.RemoteArgs;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface.Exception;
using Wpm.Schema.Exception;
using Core   = ValvoNia.Base;
using Enum   = ValvoNia.Base.Enums;
using Params = ValvoNia.Base.Param;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    using System.Collections.Concurrent;
    using Jalvavel.SolrozoCam.Wrapper.Interface.ResourceModel;
    using Jalvavel.SolrozoCam.Wrapper.V412.R2.ResourceModel;
    using ValvoNia.Cad.Resource;

    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private bool InitRemote()
        {
            IRemoteControlParamList @params = null;
            string errorMessage = null;
            SolrozoCamUtil util = new SolrozoCamUtil();

            // Only the metric setting maps to "METRIC". Every other unit value launches the
            // application in inches.
            string langue = Core.Param.Unite == Enum.Unite.Metrique ? "METRIC" : "INCH";

            Core.Log.WriteLog(Enum.LogEventType.Debug, "SolrozoCamUI.Init - begin", "", "");

            @params = new RemoteControlParamList();
            @params.AddParam(new RemoteControlParam("LAUNCH", "DEFAULT_MEASURE_UNIT",                   langue));
            @params.AddParam(new RemoteControlParam("LAUNCH", "DEFAULT_UNIT",                           to(Core.Variables.Langue)));

            bool ok = false;
            try
            {
            // The user id is set on the context before Init so the launched application starts
            // under this user.
            _context.Context.ToContext().UserId = _user.Id;

            // The application is launched at most once per instance. _launchProcess is set even
            // when Init fails, so a failed launch is not retried and its events are never hooked.
            if (!_launchProcess)
            {
                ok = _remoteCtrl.Init(_context.Context.ToContext(), util.SolrozoCamBinPath, @params, ref errorMessage);
                _launchProcess = true;
                if (!ok)
                {
                    ErrorMessageList.Add(errorMessage);
                    Core.Log.WriteLog(Enum.LogEventType.Debug, "SolrozoCamUI.Init : " + errorMessage, "", "");
                }
                else
                {
                    // Callbacks are hooked only after a successful Init, because that is when
                    // _remoteCtrl has a running connection to report on.
                    AddEvents();
                }
            }
            }catch (Exception e)
            {
                Core.Log.WriteLog(e,"SolrozoCamUI.Init : Exception", "", false);
                // A MissingMethodException is reported with the unit restriction message. Any
                // other exception is only logged, and ok keeps whatever value it had.
                if (e is MissingMethodException)
                {

                    string msg = "SolrozoCamUI.Init : Exception (SolrozoCam is only available for user Metric AND Unit) ";
                    RaiseSolrozoCAMError(msg);
                    ok = false;
                }
            }


            Core.Log.WriteLog(Enum.LogEventType.Debug, $"SolrozoCamUI.Init : return: {ok}", "", "");

            return ok;
        }

        /// <summary>
        /// RemoveEvents must detach exactly the handlers added here. EditNestingResponse is
        /// attached to two events, so it needs two removals.
        /// </summary>
        private void AddEvents()
        {
            if (_remoteCtrl == null) return;

            _remoteCtrl.OnConnectedStatusEvent                += OnConnectedStatusEvent;
            _remoteCtrl.OnEditNestingTubeEvent                += EditNestingTubeEvent;
            _remoteCtrl.OnEditToolingNestingEvent             += EditToolingResponse;
            _remoteCtrl.OnEditMachinableTubeEvent             += EditMachinableTubeEvent;
            _remoteCtrl.OnEditMachinablePartEvent             += EditMachinablePartEvent;
            _remoteCtrl.OnEditOffcutEvent                     += EditOffcutEvent;
            _remoteCtrl.OnChangeUserEvent                     += EditChangeUserEvent;
            _remoteCtrl.OnEditResourceEvent                   += EditResourceEvent;
            _remoteCtrl.OnEditResourceInfoEvent               += EditResourceInfoEvent;
            _remoteCtrl.OnEdit3DResourceInfoEvent             += Edit3DResourceInfoEvent;
            _remoteCtrl.OnEditSequencedNestingEvent           += EditNestingResponse;
            _remoteCtrl.OnEdit3DResourceEvent                 += Edit3DResourceEvent;
            _remoteCtrl.OnEdit3DResourceParameterEvent        += Edit3DResourceParameterEvent;
            _remoteCtrl.OnEditReferenceTubeEvent              += Edit3DReferenceTubeEvent;
            _remoteCtrl.OnSequenceNestingEvent                += EditNestingResponse;
            _remoteCtrl.OnEditResourceParameterEvent          += EditResourceParameterEvent;
            _remoteCtrl.OnEditNestingEvent                    += EditNestingNestingEvent;
            _remoteCtrl.OnCreateNestingEvent                  += EditCreateNestingEvent;
        }

        private void RemoveEvents()
        {
            if (_remoteCtrl == null) return;
            _remoteCtrl.OnConnectedStatusEvent                -= OnConnectedStatusEvent;
            _remoteCtrl.OnEdit3DResourceInfoEvent             -= Edit3DResourceInfoEvent;
            _remoteCtrl.OnEditNestingEvent                    -= EditNestingNestingEvent;
            _remoteCtrl.OnEditOffcutEvent                     -= EditOffcutEvent;
            _remoteCtrl.OnEditResourceInfoEvent               -= EditResourceInfoEvent;
            _remoteCtrl.OnEditMachinableTubeEvent             -= EditMachinableTubeEvent;
            _remoteCtrl.OnSequenceNestingEvent                -= EditNestingResponse;
            _remoteCtrl.OnEditResourceParameterEvent          -= EditResourceParameterEvent;
            _remoteCtrl.OnEditReferenceTubeEvent              -= Edit3DReferenceTubeEvent;
            _remoteCtrl.OnEditMachinablePartEvent             -= EditMachinablePartEvent;
            _remoteCtrl.OnChangeUserEvent                     -= EditChangeUserEvent;
            _remoteCtrl.OnEdit3DResourceEvent                 -= Edit3DResourceEvent;
            _remoteCtrl.OnCreateNestingEvent                  -= EditCreateNestingEvent;
            _remoteCtrl.OnEdit3DResourceParameterEvent        -= Edit3DResourceParameterEvent;
            _remoteCtrl.OnEditSequencedNestingEvent           -= EditNestingResponse;
            _remoteCtrl.OnEditNestingTubeEvent                -= EditNestingTubeEvent;
            _remoteCtrl.OnEditResourceEvent                   -= EditResourceEvent;
        }

        /// <summary>
        /// Blocks the calling thread until OnConnectedStatusEvent sets _startProcessCut, polling
        /// every 100 ms. There is no timeout, so if the application never reports a connection this
        /// call never returns, and the result is always true.
        /// </summary>
        private bool WaitConnection()
        {

            while (!_startProcessCut)
                System.Threading.Thread.Sleep(100);
            return true;
        }

        private bool RemoteRequest(IRemoteControlId id, IErrorMessageList errors, int timeout = 0, string processName = null)
        {
            bool result = false;

            // A null id means the request was refused before it was sent. The reasons arrive in
            // errors and are copied into ErrorMessageList, and the method returns false.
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
                Task task = Task.Run(delegate 
                {
                    
                    IRemoteControlId recoveryId;
                    if (id != null)
                    {
                        // The id is registered inside the task, just before polling starts. A
                        // reply that arrives before this point would be removed first and then
                        // re-added here, so the wait would not end.
                        _remoteIds.TryAdd(id, id);
                    }

                    try
                    {
                        // When a process name is given, waiting on that process with the timeout
                        // replaces waiting for the reply. The id is dropped after each live
                        // process, whether it exited or the timeout ran out.
                        if (!string.IsNullOrEmpty(processName))
                        {
                            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(processName))
                            {
                                if (!process.HasExited)
                                {
                                    // WaitForExit with the default timeout of 0 returns at once,
                                    // so the id is dropped without waiting.
                                    process.WaitForExit(timeout);
                                    _remoteIds.TryRemove(id, out recoveryId);
                                }
                            }
                        }

                        // The request counts as answered only when its event handler removes the
                        // id from _remoteIds. Every handler for a request type must call
                        // TryRemove, or this loop spins forever.
                        while (_remoteIds.ContainsKey(id))
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        result = true;
                    }
                    catch (SolrozoCamRemoteExit e)
                    {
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
                    // Exceptions inside the task are caught within it, so Wait normally completes.
                    // result is written by the task and is read only after Wait returns.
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
        /// The connection flag is set but never cleared here, so WaitConnection returns at once on
        /// later calls.
        /// </summary>
        private void OnConnectedStatusEvent()
        {
            _startProcessCut = true;
        }

        /// <summary>
        /// Each of these handlers reports errors through TreatedError and then releases the waiting
        /// RemoteRequest by removing its id.
        /// </summary>
        private void EditChangeUserEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditChangeUserEvent,id,response);
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditResourceParameterEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditResourceParameterEvent, id, response);
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditResourceEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditResourceEvent, id, response);
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditMachinablePartEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditMachinablePartEvent, id, response);
            _remoteIds.TryRemove(id, out recoveryId);
        }
        
        private void EditOffcutEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditOffcutEvent, id, response);
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditCreateNestingEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditCreateNestingEvent, id, response);
            // A completed reply is stored only when it carries an IRemoteNestingResponse. A
            // rejected reply stores null so readers can tell a rejection from a missing reply.
            // Other statuses store nothing.
            if (response.Status == RemoteStatus.Complete)
            {
                IRemoteNestingResponse cast = response as IRemoteNestingResponse;
                if (cast != null)
                {
                    // Unlike EditNestingNestingEvent, a repeated id is skipped here. The Rejected
                    // branch below still uses Add and throws on a duplicate id.
                    if (!_res.ContainsKey(id))
                    {
                        _res.Add(id, cast);
                    }
                }
            }
            else if (response.Status == RemoteStatus.Rejected)
            {      
                _res.Add(id, null);
            }
            _remoteIds.TryRemove(id, out recoveryId);
        }
        
        private void EditNestingNestingEvent(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditNestingEvent, id, response);
            if (response.Status == RemoteStatus.Complete)
            {
                IRemoteNestingResponse cast = response as IRemoteNestingResponse;
                if (cast != null)
                {
                    // Dictionary.Add throws if the id already has a result. If it throws,
                    // TryRemove below is skipped and the matching RemoteRequest waits forever.
                    _res.Add(id, cast);
                }
            }
            else if (response.Status == RemoteStatus.Rejected)
            {      
                _res.Add(id, null);
            }
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditNestingResponse(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditNestingResponse, id, response);
            // Sequencing replies store only null, so for these requests _res records that a reply
            // arrived but holds no nesting data.
            if (response.Status == RemoteStatus.Complete || response.Status == RemoteStatus.Rejected)
            {
                _res.Add(id, null);
            }
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditMachinableTubeResponse(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditMachinableTubeEvent, id, response);
            _remoteIds.TryRemove(id, out recoveryId);
        }

        private void EditToolingResponse(IRemoteControlId id, IRemoteResponse response)
        {
            IRemoteControlId recoveryId; 
            TreatedError(StringConstant.EditToolingResponse, id, response);
            _remoteIds.TryRemove(id, out recoveryId);
        }
        #endregion
    }
}
