/*
 * Connects this UI to the machining solution application through the remote-control client and
 * tracks replies to requests sent to it. InitializeSolutionClient builds session parameters,
 * stamps the user id on the context, runs Init at most once (guarded by rj) and attaches the event
 * handlers only after Init succeeds. Each reply handler traces the response and removes its
 * request id from gkRemoteControlIdList. The nesting handlers also first record an entry in
 * gkListRemoteControlCompositeNestingResponse under the same id. OnConnect sets rk, which releases
 * the polling loop in WaitForConnect, while WaitForSendRequestResult blocks on a worker task that
 * waits for a request's result.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

using Actcut.ActcutRemoteControl;

using Solrozo.BaseUI.ErrorMessage;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// 機械加工ソリューションアプリケーションと接続を確立します。
        /// </summary>
        /// <returns>接続結果</returns>
        private bool InitializeSolutionClient()
        {
            var util = new SolrozoCamUtil();
            var paramList = new RemoteControlParamList();
            string normalizedWidth;
            // The width parameter depends only on the unit system: "90" when Param.Unite is Metric
            // and "3.5" for any other value. It is passed as a string, not a number.
            if (Param.Unite == Unite.Metric)
            {
                normalizedWidth = "90";
            }
            else
            {
                normalizedWidth = "3.5";
            }

            paramList.AddParam(new RemoteControlParam("Session.NormalizedWidth", "System.String", normalizedWidth));
            // The language parameter is the file name returned by GetLanguageFileName for the
            // current Variables.Langue.
            paramList.AddParam(new RemoteControlParam("Session.Language", "System.String", GetLanguageFileName(Variables.Langue)));

            var result = false;
            try
            {
                // The user id is written onto the context before Init is called, because Init
                // receives that same converted context.
                SolrozoCamHelper.ToContext(gkSolrozoCamContext.Context).UserId = gkSolrozoCamUser.Id;

                // rj allows Init to be attempted only once. It is set after the attempt whether or
                // not Init succeeded, so later calls skip Init, leave result false and only log
                // it.
                if (!rj)
                {
                    string errorInfo = null;
                    result = gkRemoteControl.Init(SolrozoCamHelper.ToContext(gkSolrozoCamContext.Context), util.SolrozoCamBinPath, paramList, ref errorInfo);
                    rj = true;
                    if (!result)
                    {
                        // Init reports its failure text through the ref errorInfo argument. That
                        // text is copied into ErrorMessageList and logged at information level.
                        ErrorMessageList.Add(errorInfo);
                        Log.WriteLog(LogEventType.INFORMATION, string.Concat("InitializeSolutionClient error: ", errorInfo), "", "");
                    }
                    else
                    {
                        // Handlers are attached only after a successful Init, so a failed Init
                        // leaves the client with none of this class's handlers.
                        Subscribe();
                    }

                }

            }
            catch (Exception e)
            {
                string msg;
                Log.WriteLog(e, "<<Exception: Initialization failed", "", false);
                // Every exception is logged, but only a missing method raises an SolrozoCAM error to
                // the user; other exceptions just leave the result false.
                if (e is MissingMethodException)
                {
                    msg = "Initialization failure of SolrozoCAM";
                    RaiseSolrozoCAMError(msg);
                    result = false;
                }
            }

            // Runs on every path, including after a caught exception, so each call logs the value
            // it returns.
            Log.WriteLog(LogEventType.INFORMATION, string.Format("InitializeSolutionClient: {0}", result), "", "");

            return result;
        }

        /// <summary>
        /// Attaches the reply handlers to the client's events and does nothing when gkRemoteControl
        /// is null. OnSequenceNesting serves two events (edit-sequenced and sequence nesting), and
        /// OnEditResponse serves the 3D resource info event.
        /// </summary>
        private void Subscribe()
        {
            if (gkRemoteControl == null)
            {
                return;
            }

            gkRemoteControl.OnConnectedStatusEvent += OnConnect;
            gkRemoteControl.OnChangeUserEvent += OnChangeUser;
            gkRemoteControl.OnEdit3DResourceParameterEvent += OnEdit3DResourceParameter;
            gkRemoteControl.OnEditResourceParameterEvent += OnEditResourceParameter;
            gkRemoteControl.OnEditResourceEvent += OnEditResource;
            gkRemoteControl.OnEdit3DResourceEvent += OnEdit3DResource;
            gkRemoteControl.OnEditMachinablePartEvent += OnEditMachinablePart;
            gkRemoteControl.OnEditMachinableTubeEvent += OnEditMachinableTube;
            gkRemoteControl.OnEditResourceInfoEvent += OnEditResourceInfo;
            gkRemoteControl.OnEdit3DResourceInfoEvent += OnEditResponse;
            gkRemoteControl.OnEditOffcutEvent += OnEditOffcut;
            gkRemoteControl.OnEditSequencedNestingEvent += OnSequenceNesting;
            gkRemoteControl.OnCreateNestingEvent += OnCreateNesting;
            gkRemoteControl.OnEditToolingNestingEvent += OnEditToolingNesting;
            gkRemoteControl.OnEditNestingEvent += OnEditNesting;
            gkRemoteControl.OnEditNestingTubeEvent += OnEditNestingTube;
            gkRemoteControl.OnEditReferenceTubeEvent += OnEditReferenceTube;
            gkRemoteControl.OnSequenceNestingEvent += OnSequenceNesting;
        }

        /// <summary>
        /// Detaches the handlers listed here. The order differs from Subscribe, which does not
        /// matter for event removal. A null client is skipped, just as in Subscribe.
        /// </summary>
        private void Unsubscribe()
        {
            if (gkRemoteControl == null)
            {
                return;
            }

            gkRemoteControl.OnConnectedStatusEvent -= OnConnect;
            gkRemoteControl.OnEditNestingEvent -= OnEditNesting;
            gkRemoteControl.OnEditReferenceTubeEvent -= OnEditReferenceTube;
            gkRemoteControl.OnEditNestingTubeEvent -= OnEditNestingTube;
            gkRemoteControl.OnEdit3DResourceInfoEvent -= OnEditResponse;
            gkRemoteControl.OnEdit3DResourceParameterEvent -= OnEdit3DResourceParameter;
            gkRemoteControl.OnChangeUserEvent -= OnChangeUser;
            gkRemoteControl.OnCreateNestingEvent -= OnCreateNesting;
            gkRemoteControl.OnEditOffcutEvent -= OnEditOffcut;
            gkRemoteControl.OnEditMachinableTubeEvent -= OnEditMachinableTube;
            gkRemoteControl.OnEditResourceEvent -= OnEditResource;
            gkRemoteControl.OnSequenceNestingEvent -= OnSequenceNesting;
            gkRemoteControl.OnEditSequencedNestingEvent -= OnSequenceNesting;
            gkRemoteControl.OnEditMachinablePartEvent -= OnEditMachinablePart;
            gkRemoteControl.OnEditResourceInfoEvent -= OnEditResourceInfo;
            gkRemoteControl.OnEditResourceParameterEvent -= OnEditResourceParameter;
            gkRemoteControl.OnEdit3DResourceEvent -= OnEdit3DResource;
        }

        /// <summary>
        /// クライアントの接続が完了するまで待機します。
        /// </summary>
        private bool WaitForConnect()
        {
            // Polls every 100 ms with no timeout until OnConnect sets rk. The method therefore
            // returns only once connected, and it always returns true.
            while (!rk)
            {
                Thread.Sleep(100);
            }

            return true;
        }

        /// <summary>
        /// アプリケーションからのレスポンス受信まで待機します。
        /// </summary>
        /// <returns>レスポンス結果</returns>
        private bool WaitForSendRequestResult(IRemoteControlId id, IErrorMessageList inList, int timeout = 0, string processName = null)
        {
            var result = false;

            if (id != null)
            {
                // The lambda captures the local result, so the value WaitForRequestResult writes
                // to its out parameter is the value returned after the task finishes.
                var task = Task.Run(() => WaitForRequestResult(id, timeout, processName, out result));
                try
                {
                    // The calling thread blocks until the worker finishes. Only cancellation is
                    // caught, either directly or wrapped in an AggregateException; any other
                    // exception from the task propagates to the caller.
                    task.Wait();
                }
                catch (OperationCanceledException operationCanceledException)
                {
                    // On cancellation the message is queued for the user and logged, and result is
                    // returned as it stands.
                    ErrorMessageList.Add($"Operation canceled: {operationCanceledException.Message}");
                    Log.WriteLog(operationCanceledException, "<<Exception", "", false);
                }
                catch (AggregateException aggregateException) when (aggregateException.InnerException is OperationCanceledException)
                {
                    ErrorMessageList.Add($"Operation canceled: {aggregateException.InnerException.Message}");
                    Log.WriteLog(aggregateException.InnerException, "<<Exception", "", false);
                }

                return result;
            }

            // A null id means no request was issued. Any errors supplied in inList are copied to
            // ErrorMessageList and logged, and the method returns false.
            if (inList != null && inList.Count > 0)
            {
                foreach (var item in inList)
                {
                    ErrorMessageList.Add(item.Message);
                    Log.WriteLog(LogEventType.INFORMATION, $"[ERROR] {item.Message}", "", "");
                }
            }

            return result;
        }

        private void OnChangeUser(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnChangeUser", id, response);
            // Removing the id from gkRemoteControlIdList is this handler's only state change
            // besides tracing. The removal does nothing if the id is already gone.
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnConnect()
        {
            // This flag is the only thing that ends the loop in WaitForConnect.
            rk = true;
        }

        private void OnEditResourceParameter(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditResourceParameter", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditResource(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditResource", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditMachinablePart(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditMachinablePart", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditOffcut(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditOffcut", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnCreateNesting(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnCreateNesting", id, response);
            // Only a SUCCESS reply that is an IRemoteNestingResponse is stored, and only when the
            // id has no entry yet. ERROR stores a null entry, and any other status stores nothing.
            // Either way the id is then removed from the pending list.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                if (response is IRemoteNestingResponse remoteNestingResponse)
                {
                    if (!gkListRemoteControlCompositeNestingResponse.ContainsKey(id))
                    {
                        gkListRemoteControlCompositeNestingResponse.Add(id, remoteNestingResponse);
                    }
                }
            }
            else if (response.Status == RemoteStatus.ERROR)
            {
                gkListRemoteControlCompositeNestingResponse.Add(id, null);
            }

            // The id is removed after any nesting entry has been stored, so a request that leaves
            // the pending list already has its response recorded.
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditNesting(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditNesting", id, response);
            // Same handling as OnCreateNesting, except that the SUCCESS branch adds the response
            // without first checking for an existing entry under the id.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                if (response is IRemoteNestingResponse remoteNestingResponse)
                {
                    gkListRemoteControlCompositeNestingResponse.Add(id, remoteNestingResponse);
                }
            }
            else if (response.Status == RemoteStatus.ERROR)
            {
                gkListRemoteControlCompositeNestingResponse.Add(id, null);
            }

            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnSequenceNesting(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnSequenceNesting", id, response);
            // Both SUCCESS and ERROR store a null entry, so for sequencing the entry only marks
            // that a reply arrived and carries no nesting data. Any other status stores nothing.
            if (response.Status == RemoteStatus.SUCCESS || response.Status == RemoteStatus.ERROR)
            {
                gkListRemoteControlCompositeNestingResponse.Add(id, null);
            }

            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditResponse(IRemoteControlId id, IRemoteResponse response)
        {
            // The trace label names the 3D resource info event that Subscribe wires this handler
            // to, not the method's own name.
            WriteTrace("OnEdit3DResourceInfo", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditToolingNesting(IRemoteControlId id, IRemoteResponse response)
        {
            // Subscribe wires this handler to the tooling nesting event. Like the other
            // non-nesting handlers, it only traces the reply and clears the pending id.
            WriteTrace("OnEditToolingNesting", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditReferenceTube(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditReferenceTube", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }
    }
}
