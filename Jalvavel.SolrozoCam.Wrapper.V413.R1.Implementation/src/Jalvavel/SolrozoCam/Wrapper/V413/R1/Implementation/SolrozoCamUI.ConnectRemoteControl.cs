/*
 * Starts the remote-control session with the CAM editor and turns its asynchronous responses into
 * blocking calls. ConnectRemoteControl sets the user id on the context, calls Init while no editor
 * is open, and attaches the response handlers through SubscribeEvents only when Init succeeds;
 * UnsubscribeEvents detaches the same handlers. While a request is outstanding its id stays in the
 * shared pendingRequests map, and RunProcessAndWait polls that map on a background task. The
 * response handlers here report the status and then remove the id, which ends the wait. The
 * nesting handlers also store their result, or null on failure, in nestingResponses under the same
 * id.
 */
using Actcut.ActcutRemoteControl;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RemoteControlParam = Actcut.ActcutRemoteControl.RemoteControlParam;
using RemoteControlParamList = Actcut.ActcutRemoteControl.RemoteControlParamList;
using RemoteStatus = Actcut.ActcutRemoteControl.RemoteStatus;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private bool ConnectRemoteControl()
        {
            // Init receives an empty parameter list; error is filled in through the ref argument
            // when Init fails.
            IRemoteControlParamList param = new RemoteControlParamList();
            String error = null;

            var solrozoCAMUtil = new SolrozoCamUtil();
            bool solrozoStart = false;

            try
            {
                // The user id is written into the context before Init, so Init sees the current
                // user.
                SolrozoCamHelper.ToContext(solrozoCamContext.Context).UserId = solrozoCamUser.Id;
                // Init runs only once per open editor; later calls skip it and return false
                // because solrozoStart stays false.
                if (isEditorOpen == false)
                {
                    solrozoStart = remoteControl.Init(
                        SolrozoCamHelper.ToContext(solrozoCamContext.Context),
                        solrozoCAMUtil.SolrozoCamBinPath, param, ref error);
                    // The flag is set only after Init returns. If Init throws, the flag stays
                    // false and a later call tries Init again; if Init returns false, the flag is
                    // still set and Init is not retried.
                    isEditorOpen = true;


                    // On failure, the reason Init reported is kept in ErrorMessageList for the
                    // caller and no handlers are attached.
                    if (solrozoStart == false)
                    {
                        ErrorMessageList.Add(error);
                        Log.WriteLog(LogEventType.Error, "unable to init Solrozo with following reason: " + error);
                    }
                    else
                        SubscribeEvents();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "unable to init solrozo", "", false);
                // Only a MissingMethodException is raised to the UI as an error. Other exceptions
                // are only logged, and the result is whatever solrozoStart held when the exception
                // occurred.
                if (e is MissingMethodException)
                {
                    error = "Solrozo actcut module not found";
                    RaiseSolrozoCAMError(error);
                    solrozoStart = false;
                }
            }
            Log.WriteLog(LogEventType.Error, $"InitializeSolrozoCam result: {solrozoStart}");

            return solrozoStart;
        }

        /// <summary>
        /// Without a remote control there is nothing to attach to, so the method does nothing.
        /// Calling it twice attaches every handler twice.
        /// </summary>
        private void SubscribeEvents()
        {
            if (remoteControl == null)
                return;

            remoteControl.OnConnectedStatusEvent += OnConnectedStatusChanged;

            remoteControl.OnChangeUserEvent += OnChangeUserResponse;
            remoteControl.OnCreateNestingEvent += OnNestingCreated;
            remoteControl.OnEditOffcutEvent += OnOffcutEdited;
            remoteControl.OnEditNestingEvent += OnNestingEdited;
            remoteControl.OnEdit3DResourceInfoEvent += On3DResourceInfoEdited;
            remoteControl.OnEditMachinableTubeEvent += OnMachinableTubeEdited;
            remoteControl.OnEditNestingTubeEvent += OnNestingTubeEdited;
            remoteControl.OnEditToolingNestingEvent += OnToolingNestingEdited;
            remoteControl.OnSequenceNestingEvent += OnSequenceNestingResponse;
            remoteControl.OnEditSequencedNestingEvent += OnSequenceNestingResponse;
            remoteControl.OnEditResourceParameterEvent += OnResourceParameterEdited;
            remoteControl.OnEditReferenceTubeEvent += OnReferenceTubeEdited;
            remoteControl.OnEditResourceInfoEvent += HandleRequestAborted;
            remoteControl.OnEdit3DResourceEvent += HandleRequestFailed;
            remoteControl.OnEdit3DResourceParameterEvent += On3DResourceParameterEdited;
            remoteControl.OnEditResourceEvent += OnResourceEdited;
            remoteControl.OnEditMachinablePartEvent += OnMachinablePartEdited;
        }

        /// <summary>
        /// Removes the same eighteen handlers that SubscribeEvents attaches. The order differs,
        /// which does not matter for delegate removal, and removing a handler that is not attached
        /// leaves the event unchanged.
        /// </summary>
        private void UnsubscribeEvents()
        {
            if (remoteControl == null)
                return;

            remoteControl.OnConnectedStatusEvent -= OnConnectedStatusChanged;

            remoteControl.OnEdit3DResourceEvent -= HandleRequestFailed;
            remoteControl.OnEditResourceParameterEvent -= OnResourceParameterEdited;
            remoteControl.OnEditMachinableTubeEvent -= OnMachinableTubeEdited;
            remoteControl.OnEditNestingEvent -= OnNestingEdited;
            remoteControl.OnEditMachinablePartEvent -= OnMachinablePartEdited;
            remoteControl.OnEditResourceEvent -= OnResourceEdited;
            remoteControl.OnEditNestingTubeEvent -= OnNestingTubeEdited;
            remoteControl.OnEditResourceInfoEvent -= HandleRequestAborted;
            remoteControl.OnEditOffcutEvent -= OnOffcutEdited;
            remoteControl.OnChangeUserEvent -= OnChangeUserResponse;
            remoteControl.OnCreateNestingEvent -= OnNestingCreated;
            remoteControl.OnSequenceNestingEvent -= OnSequenceNestingResponse;
            remoteControl.OnEdit3DResourceParameterEvent -= On3DResourceParameterEdited;
            remoteControl.OnEdit3DResourceInfoEvent -= On3DResourceInfoEdited;
            remoteControl.OnEditReferenceTubeEvent -= OnReferenceTubeEdited;
            remoteControl.OnEditSequencedNestingEvent -= OnSequenceNestingResponse;
            remoteControl.OnEditToolingNestingEvent -= OnToolingNestingEdited;
        }

        #region Event handler
        /// <summary>
        /// Polls every 100 ms until OnConnectedStatusChanged sets isAborted, then returns true; it
        /// never returns false.
        /// </summary>
        private bool WaitForConnected()
        {
            while (!isAborted)
            {
                System.Threading.Thread.Sleep(100);
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the background task saw the id leave pendingRequests. The id must
        /// already be in pendingRequests when this is called: an id that is not there counts as
        /// answered, and the method returns true at once. A null id means no request was issued;
        /// any messages from messageList are copied into ErrorMessageList and logged, and the
        /// result stays false.
        /// </summary>
        private bool RunProcessAndWait(IRemoteControlId id, global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList messageList, int timeout = 0, string processName = null)
        {
            bool result = false;

            if (id != null)
            {
                Task task = Task.Run(() =>
                {
                    // The wait loop exits only when the response handler removes this id from
                    // pendingRequests; if no response ever arrives for the id, the loop never
                    // ends, and a positive timeout argument only bounds how long the caller waits.
                    while (pendingRequests.ContainsKey(id))
                    {
                        System.Threading.Thread.Sleep(250);
                    }

                    // result is captured by the lambda and set on the pool thread; Wait below
                    // makes the write visible before the method reads it.
                    result = true;

                    return;
                });

                try
                {
                    // A timeout of zero or less waits without limit. For example, timeout 5000
                    // gives up after 5 s and throws, which the catch below turns into an error
                    // message, leaving result false.
                    if (!task.Wait(timeout > 0 ? timeout : System.Threading.Timeout.Infinite))
                        throw new OperationCanceledException("No response received within " + timeout + " ms");
                }
                catch (OperationCanceledException e)
                {
                    ErrorMessageList.Add(String.Format("Time out waiting SOLROZO: {0}", e.Message));
                    Log.WriteLog(e, $"Thread timeout [{timeout}]w Exception thrown", "", false);
                }
                catch (AggregateException e) when (e.InnerException is OperationCanceledException)
                {
                    ErrorMessageList.Add(String.Format("Time out waiting SOLROZO: {0}", e.InnerException.Message));
                    Log.WriteLog(e.InnerException, $"Thread timeout [{timeout}]w Exception thrown", "", false);
                }
            }
            else if (messageList != null && messageList.Count > 0)
            {
                foreach (global::Solrozo.BaseUI.ErrorMessage.IErrorMessage message in messageList)
                {
                    ErrorMessageList.Add(message.Message);
                    Log.WriteLog(LogEventType.Error, "2 - Solrozo NOK  message -> " + message.Message);
                }
            }

            return result;
        }

        #region Changement user

        /// <summary>
        /// Event received when another user changed
        /// </summary>
        /// <param name="id"></param>
        /// <param name="message"></param>
        private void OnChangeUserResponse(IRemoteControlId id, IRemoteResponse message)
        {
            // The label passed here is the text ReportResponseStatus uses to identify this
            // response.
            ReportResponseStatus("OnEditDirectory", id, message);

            IRemoteControlId temp;
            // Removing the id is what releases RunProcessAndWait. TryRemove leaves the map
            // unchanged for an id that is not pending, and the removed value is discarded.
            pendingRequests.TryRemove(id, out temp);
        }
        private void OnConnectedStatusChanged()
        {
            // Any connection-status change sets isAborted, which ends the WaitForConnected loop.
            isAborted = true;
        }

        /// <summary>
        ///  Event received when changing resource parameters
        /// </summary>
        /// <param name="id">tracking id</param>
        /// <param name="message">response</param>
        private void OnResourceParameterEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditResourceInfoEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        /// <summary>
        /// Event received when raw material changed
        /// </summary>
        /// <param name="id"></param>
        /// <param name="message"></param>
        private void OnResourceEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditRawMaterialEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        /// <summary>
        /// Event received when machinable part changed
        /// </summary>
        /// <param name="id"></param>
        /// <param name="message"></param>
        private void OnMachinablePartEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditMachinablePartEvent", id, message);



            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }
        private void OnOffcutEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditOffcutEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }
        #endregion

        #region Nesting

        private void OnNestingCreated(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnCreateNestingEvent", id, message);

            // A successful response is stored only when it is a nesting response. Failed stores
            // null so the caller can tell failure apart from no result; any other status stores
            // nothing.
            if (message.Status == RemoteStatus.None)
            {
                var r = message as IRemoteNestingResponse;

                if(r != null)
                {
                    // A second response for the same id keeps the first stored result.
                    if(!nestingResponses.ContainsKey(id))
                        nestingResponses.Add(id, r);
                }              
            }
            else if (message.Status == RemoteStatus.Failed)
            {
                nestingResponses.Add(id, null);
            }
            // The id is removed last so that nestingResponses already holds the result when the
            // waiting caller wakes.
            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        private void OnNestingEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditNestingEvent", id, message);

            // Same as OnNestingCreated, except that there is no check for an id that is already
            // stored.
            if (message.Status == RemoteStatus.None)
            {
                var r = message as IRemoteNestingResponse;

                if (r != null)
                    nestingResponses.Add(id, r);
            }
            else if (message.Status == RemoteStatus.Failed)
            {
                nestingResponses.Add(id, null);
            }
            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        private void OnSequenceNestingResponse(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnSequenceNestingEvent", id, message);

            // Attached to both the sequence and the edit-sequenced events. It records null for
            // both None and Failed, so no nesting object is stored from these events.
            if (message.Status == RemoteStatus.None || message.Status == RemoteStatus.Failed)
            {
                nestingResponses.Add(id, null);
            }
            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        /// <summary>
        /// Reports the status and releases the waiter without storing a result.
        /// </summary>
        private void OnGenericResponse(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditSequencedNestingEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }
        #endregion

        #region 3D Resource

        /// <summary>
        /// Reports the status and releases the waiter; no result is stored for 3D resource edits.
        /// </summary>
        private void On3DResourceParameterEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEdit3DResourceParameterEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        private void On3DResourceInfoEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEdit3DResourceInfoEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }
        #endregion

        #region Machinable Tube

        private void OnReferenceTubeEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditReferenceTubeEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        private void OnNestingTubeEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditNestingTubeEvent", id, message);

            // Follows the same storing rules as OnNestingEdited, so tube nestings are read from
            // nestingResponses in the same way.
            if (message.Status == RemoteStatus.None)
            {
                var r = message as IRemoteNestingResponse;

                if (r != null)
                    nestingResponses.Add(id, r);
            }
            else if (message.Status == RemoteStatus.Failed)
            {
                nestingResponses.Add(id, null);
            }
            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);

        }

        /// <summary>
        /// Reports the status and releases the waiter; no result is stored for machinable tube
        /// edits.
        /// </summary>
        private void OnMachinableTubeEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditMachinableTubeEvent", id, message);



            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }
        #endregion

        #region Tooling Nesting

        /// <summary>
        /// Reports the status and releases the waiter; no result is stored for tooling nesting
        /// edits.
        /// </summary>
        private void OnToolingNestingEdited(IRemoteControlId id, IRemoteResponse message)
        {
            ReportResponseStatus("OnEditToolingNestingEvent", id, message);

            IRemoteControlId temp;
            pendingRequests.TryRemove(id, out temp);
        }

        #endregion

        #endregion
    }
}
