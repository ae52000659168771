/*
 * Services and tears down the remote-control connection: each result handler passes its command's
 * response to ProcessResponse, which logs and records the outcome, then drops the command id from
 * _dictionaryResponseNestingId. The nesting handlers also store a result in
 * _dictionaryResponsesNesting before that id is removed. WaitProcess either records the errors of
 * a command that produced no id or blocks on a Waiter until that command's result is known.
 * ConnectedStatusEvent sets IsConnectingServer, which is the flag _isConnectSolrozoCam polls for.
 * Dispose unhooks the handlers through DisconnectedEvent before it closes the connection.
 */
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// SolrozoCam를 전면으로 위치한 후 SolrozoCam 을 제어하는 클래스
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// 동기/비동기 처리를 위한 이벤트 핸들러 등록 해제
        /// </summary>
        private void DisconnectedEvent()
        {
            // Handlers can only be removed from an existing connection. With no _remoteControl there is
            // nothing to unhook.
            if (_remoteControl == null) return;

            // Each -= must name the same method that was attached, or the event keeps calling the
            // attached one; removing a handler that was never attached does nothing.
            _remoteControl.OnConnectedStatusEvent -= ConnectedStatusEvent;

            #region Nesting

            // The nesting events are the ones that feed _dictionaryResponsesNesting, so after
            // these removals no further nesting results are stored.
            _remoteControl.OnCreateNestingEvent -= CreateNestingResponseEvent;
            _remoteControl.OnEditNestingEvent -= EditNestingResponseEvent;
            _remoteControl.OnSequenceNestingEvent -= SequenceNestingResponseEvent;
            _remoteControl.OnEditSequencedNestingEvent -= SequenceNestingResponseEvent;

            #endregion Nesting

            #region Resource

            // These resource-editing handlers only log the outcome and release the pending id;
            // none of them keeps any response data.
            _remoteControl.OnEditResourceEvent -= EditResourceResponseEvent;
            _remoteControl.OnEditResourceInfoEvent -= EditResourceInfoResponseEvent;
            _remoteControl.OnEditReferenceTubeEvent -= EditReferenceTubeResponseEvent;
            _remoteControl.OnEditResourceParameterEvent -= EditResourceParameterResponseEvent;
            _remoteControl.OnEditOffcutEvent -= EditOffcutResponseEvent;
            _remoteControl.OnEditMachinablePartEvent -= EditMachinablePartResponseEvent;
            _remoteControl.OnEditMachinableTubeEvent -= EditMachinableTubeResponseEvent;
            _remoteControl.OnEditNestingTubeEvent -= EditNestingTubeResponseEvent;
            _remoteControl.OnEdit3DResourceEvent -= Edit3DResourceResponseEvent;
            _remoteControl.OnEdit3DResourceInfoEvent -= Edit3DResourceInfoResponseEvent;
            _remoteControl.OnEdit3DResourceParameterEvent -= Edit3DResourceParameterResponseEvent;

            #endregion Resource

            #region User

            _remoteControl.OnChangeUserEvent -= ChangeUsreRespnoseEvent;

            #endregion User
        }

        /// <summary>
        /// Blocks the calling thread, polling every 100 ms, until IsConnectingServer becomes true,
        /// which ConnectedStatusEvent sets; there is no timeout, so it only ever returns true and
        /// does not return while the flag stays false.
        /// </summary>
        private bool _isConnectSolrozoCam
        {
            get
            {
                while (!IsConnectingServer)
                    Thread.Sleep(100);

                return true;
            }
        }

        /// <summary>
        /// The return value is whatever the Waiter leaves in result; a null id means the command
        /// produced no id, so its errors are copied to ErrorMessageList and the log, no wait
        /// happens and the result stays false.
        /// </summary>
        private bool WaitProcess(IRemoteControlId id, IErrorMessageList errMsgList, int timeout = 0, string processName = null)
        {
            // The Waiter carries everything WaitCommandResult uses; result starts false, so any
            // path that never sets it reports false.
            var waiter = new Waiter
            {
                owner = this,
                timeout = timeout,
                result = false,
                processName = processName,
                id = id
            };

            if (id == null)
            {
                // With a null id and a null or empty errMsgList the method still returns false,
                // only without any message.
                if (errMsgList != null && errMsgList.Count > 0)
                {
                    foreach (var errMsg in errMsgList)
                    {
                        ErrorMessageList.Add(errMsg.Message);
                        Log.WriteLog(LogEventType.Error, Resource.ExceptionProcess.NESTING_ERROR_MESSAGE + errMsg.Message);
                    }
                }
            }
            else
            {
                // WaitCommandResult runs on a pool thread while this thread blocks in Wait, so
                // WaitProcess stays synchronous for its caller.
                var task = Task.Run(waiter.WaitCommandResult);

                try
                {
                    // Cancellation, whether thrown directly or wrapped in an AggregateException,
                    // becomes one ErrorMessageList entry and one log entry; any other exception
                    // from the task is not caught and leaves WaitProcess.
                    task.Wait();
                }
                catch (OperationCanceledException e)
                {
                    ErrorMessageList.Add(string.Format(Resource.ExceptionProcess.C_N566, e.Message));
                    Log.WriteLog(e, Resource.ExceptionProcess.CHARACTER_SERVICE_C_N597);
                }
                catch (AggregateException e) when (e.InnerException is OperationCanceledException)
                {
                    ErrorMessageList.Add(string.Format(Resource.ExceptionProcess.C_N566, e.InnerException.Message));
                    Log.WriteLog(e.InnerException, Resource.ExceptionProcess.CHARACTER_SERVICE_C_N597);
                }
            }

            // After a cancellation this is whatever WaitCommandResult had set before it stopped,
            // or false if it set nothing.
            return waiter.result;
        }

        #region SolrozoCam 결과값 수신 이벤트

        private void ChangeUsreRespnoseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N308, id, response);

            // Each handler removes its id from _dictionaryResponseNestingId after processing. This removal marks
            // the command as finished for anything still tracking that id.
            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        /// <summary>
        /// Setting IsConnectingServer releases the polling loop in _isConnectSolrozoCam and
        /// satisfies one of the flags Dispose checks before calling Close.
        /// </summary>
        private void ConnectedStatusEvent()
        {
            IsConnectingServer = true;
        }

        /// <summary>
        /// Like the other resource handlers, this one records the outcome and clears the pending id
        /// without keeping any response data.
        /// </summary>
        private void EditResourceParameterResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N337, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditResourceResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N326, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditMachinablePartResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N322, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditOffcutResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N289, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void CreateNestingResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N284, id, response);

            IRemoteNestingResponse nestingResponse;

            #region Status

            // Only a SUCCESS whose response is an IRemoteNestingResponse stores data; a SUCCESS of
            // another type stores nothing, a failure leaves no key for id, and a partial success
            // leaves the key with a null value.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                nestingResponse = response as IRemoteNestingResponse;

                if (nestingResponse != null)
                {
                    // An entry already stored for this id is kept, and this response is skipped.
                    if (!_dictionaryResponsesNesting.ContainsKey(id))
                        _dictionaryResponsesNesting.Add(id, nestingResponse);
                }
            }
            else if (response.Status == RemoteStatus.PartiallySucceeded)
            {
                // 부분 성공은 에러 메시지에 결과가 제공되지만, 실패한 플레이트만 결과로 제공됩니다.
                _dictionaryResponsesNesting.Add(id, null);
            }

            #endregion Status

            // The result is stored before this removal, so once the id leaves
            // _dictionaryResponseNestingId its entry in _dictionaryResponsesNesting is already in
            // place.
            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditNestingResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N272, id, response);

            IRemoteNestingResponse nestingResponse;

            #region Status

            // Same storage rules as CreateNestingResponseEvent, but Add is called here without a
            // ContainsKey check.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                nestingResponse = response as IRemoteNestingResponse;

                if (nestingResponse != null)
                {
                    _dictionaryResponsesNesting.Add(id, nestingResponse);
                }
            }
            else if (response.Status == RemoteStatus.PartiallySucceeded)
            {
                _dictionaryResponsesNesting.Add(id, null);
            }

            #endregion Status

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void SequenceNestingResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N256, id, response);

            #region Status

            // Sequencing stores no response object: success and partial success both leave a null
            // entry for id, and failure leaves none.
            if (response.Status == RemoteStatus.SUCCESS || response.Status == RemoteStatus.PartiallySucceeded)
            {
                // 한번 더 Wait에서 로직을 수행하기 때문에 _dictionaryResponsesNesting 에게 결과값을 넘김
                _dictionaryResponsesNesting.Add(id, null);
            }

            #endregion Status

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditSequencedNestingResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            // Unlike the nesting handlers, this one adds nothing to _dictionaryResponsesNesting,
            // whatever the status.
            ProcessResponse(C_N241, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void Edit3DResourceParameterResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N228, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void Edit3DResourceInfoResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N172, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void Edit3DResourceResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N157, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditMachinableTubeResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N153, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditNestingTubeResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N134, id, response);

            IRemoteNestingResponse nestingResponse;

            #region Status

            // Tube nesting follows the same SUCCESS and PartiallySucceeded storage rules as
            // EditNestingResponseEvent.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                nestingResponse = response as IRemoteNestingResponse;

                if (nestingResponse != null)
                {
                    _dictionaryResponsesNesting.Add(id, nestingResponse);
                }
            }
            else if (response.Status == RemoteStatus.PartiallySucceeded)
            {
                // 부분 성공은 에러 메시지에 결과가 제공되지만, 실패한 플레이트만 결과로 제공됩니다.
                _dictionaryResponsesNesting.Add(id, null);
            }

            #endregion Status

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void CreateResourceResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            // The process name passed here is a literal string; like the named constants, it only
            // appears inside the formatted log and ErrorMessageList entries.
            ProcessResponse("CreateResource", id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditReferenceTubeResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N113, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        private void EditResourceInfoResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse(C_N82, id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        /// <summary>
        /// response 결과값 확인 및 Error Message 처리
        /// </summary>
        private void ProcessResponse(string processName, IRemoteControlId id, IRemoteResponse response)
        {
            #region Success

            // Every status adds one formatted message carrying id and processName to both the log
            // and ErrorMessageList, so a success is recorded too; response must not be null, since
            // its Status is read first.
            if (response.Status == RemoteStatus.SUCCESS)
            {
                Log.WriteLog(LogEventType.Error, string.Format(N4, id, processName));
                ErrorMessageList.Add(string.Format(Resource.CommonMessageResource.C_N49, id, processName));
            }
            #endregion Success

            #region PartiallySucceeded

            else if (response.Status == RemoteStatus.PartiallySucceeded)
            {
                Log.WriteLog(LogEventType.Error, string.Format(N5, id, processName));
                ErrorMessageList.Add(string.Format(N71, id, processName));
            }
            #endregion PartiallySucceeded

            #region Failed

            else
            {
                // Any status other than SUCCESS and PartiallySucceeded lands here, and only this
                // branch copies the response's own error messages, each prefixed with
                // NESTING_ERROR_MESSAGE in the log.
                Log.WriteLog(LogEventType.Error, string.Format(N6, id, processName));
                ErrorMessageList.Add(string.Format(N7, id, processName));

                if (response.ErrorMessageList.Count > 0)
                {
                    foreach (var errorMsg in response.ErrorMessageList)
                    {
                        Log.WriteLog(LogEventType.Error, Resource.ExceptionProcess.NESTING_ERROR_MESSAGE + errorMsg.Message);
                        ErrorMessageList.Add(errorMsg.Message);
                    }
                }
            }

            #endregion Failed
        }

        #endregion SolrozoCam 결과값 수신 이벤트

        public override void Dispose()
        {
            // The base class is disposed first, then the handlers are removed, and Close runs
            // last, so events raised by the connection after the removal no longer reach these
            // handlers.
            base.Dispose();

            DisconnectedEvent();

            // Close is attempted only when both connection flags are true and a connection object
            // exists; any exception from Close is swallowed so it does not escape Dispose.
            if (_isConnectedServer == true && IsConnectingServer == true && _remoteControl != null)
            {
                try
                {
                    _remoteControl.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
