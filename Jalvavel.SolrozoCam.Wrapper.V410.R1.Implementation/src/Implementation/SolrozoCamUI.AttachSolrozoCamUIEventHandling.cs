/*
 * Turns answer events from the remote-control instance into blocking calls.
 * AttachSolrozoCamUIEventHandling subscribes a handler to each answer event on
 * remoteControlInstance, and DetachSolrozoCamUIEventHandling removes the same set. A caller that
 * issued a remote request passes the request id to WaitForResult. WaitForResult registers the id
 * in nestingIdLookUp and polls until a handler removes it. Every handler first records errors from
 * the response, and some also store the response in remoteNestingResponses. Removing the id comes
 * last, so a finished wait can already read any stored answer. HandleConnectedStatus sets rk,
 * which WaitForActCutStart polls before any request is useful.
 */
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
  public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
  {
    /// <summary>
    /// Every handler attached here must be removed in DetachSolrozoCamUIEventHandling, so keep the two
    /// lists identical. If rl is null, nothing is attached.
    /// </summary>
    private void AttachSolrozoCamUIEventHandling()
    {
      // With no instance the method returns without subscribing, and Detach makes the same check,
      // so attach and detach stay balanced.
      bool flag = this.remoteControlInstance == null;
      if (!flag)
      {
        this.remoteControlInstance.OnConnectedStatusEvent += this.HandleConnectedStatus;
        this.remoteControlInstance.OnCreateNestingEvent += this.HandleCreateNesting;
        this.remoteControlInstance.OnEditNestingEvent += this.HandleEditNesting;
        this.remoteControlInstance.OnSequenceNestingEvent += this.HandleSequenceNesting;
        // Both sequence events share one handler, so Detach has to remove it from both events; a
        // delegate added twice to the same event would need two removals.
        this.remoteControlInstance.OnEditSequencedNestingEvent += this.HandleSequenceNesting;
        this.remoteControlInstance.OnEditResourceParameterEvent += this.HandleEditResourceParameter;
        this.remoteControlInstance.OnEdit3DResourceParameterEvent += this.HandleEdit3DResourceParameter;
        this.remoteControlInstance.OnEditResourceEvent += this.HandleEditResource;
        this.remoteControlInstance.OnEdit3DResourceEvent += this.HandleEdit3DResource;
        this.remoteControlInstance.OnEditResourceInfoEvent += this.HandleEditResourceInfo;
        this.remoteControlInstance.OnEdit3DResourceInfoEvent += this.HandleEdit3DResourceInfo;
        this.remoteControlInstance.OnEditMachinablePartEvent += this.HandleEditMachinablePart;
        this.remoteControlInstance.OnEditMachinableTubeEvent += this.HandleEditMachinableTube;
        this.remoteControlInstance.OnEditOffcutEvent += this.HandleEditOffcut;
        this.remoteControlInstance.OnEditToolingNestingEvent += this.HandleEditToolingNesting;
        this.remoteControlInstance.OnEditNestingTubeEvent += this.HandleEditNestingTube;
        this.remoteControlInstance.OnEditReferenceTubeEvent += this.HandleEditReferenceTube;
        this.remoteControlInstance.OnChangeUserEvent += this.HandleChangeUser;
      }
    }

    /// <summary>
    /// Mirrors AttachSolrozoCamUIEventHandling one for one. A handler left attached here would keep
    /// receiving events after detach.
    /// </summary>
    private void DetachSolrozoCamUIEventHandling()
    {
      bool flag = this.remoteControlInstance == null;
      if (!flag)
      {
        // Each -= builds a new method-group delegate, but delegates with the same target and
        // method compare equal, so it removes the one added in Attach.
        this.remoteControlInstance.OnConnectedStatusEvent -= this.HandleConnectedStatus;
        this.remoteControlInstance.OnCreateNestingEvent -= this.HandleCreateNesting;
        this.remoteControlInstance.OnEditNestingEvent -= this.HandleEditNesting;
        this.remoteControlInstance.OnSequenceNestingEvent -= this.HandleSequenceNesting;
        this.remoteControlInstance.OnEditSequencedNestingEvent -= this.HandleSequenceNesting;
        this.remoteControlInstance.OnEditResourceParameterEvent -= this.HandleEditResourceParameter;
        this.remoteControlInstance.OnEdit3DResourceParameterEvent -= this.HandleEdit3DResourceParameter;
        this.remoteControlInstance.OnEditResourceEvent -= this.HandleEditResource;
        this.remoteControlInstance.OnEdit3DResourceEvent -= this.HandleEdit3DResource;
        this.remoteControlInstance.OnEditResourceInfoEvent -= this.HandleEditResourceInfo;
        this.remoteControlInstance.OnEdit3DResourceInfoEvent -= this.HandleEdit3DResourceInfo;
        this.remoteControlInstance.OnEditMachinablePartEvent -= this.HandleEditMachinablePart;
        this.remoteControlInstance.OnEditMachinableTubeEvent -= this.HandleEditMachinableTube;
        this.remoteControlInstance.OnEditOffcutEvent -= this.HandleEditOffcut;
        this.remoteControlInstance.OnEditToolingNestingEvent -= this.HandleEditToolingNesting;
        this.remoteControlInstance.OnEditNestingTubeEvent -= this.HandleEditNestingTube;
        this.remoteControlInstance.OnEditReferenceTubeEvent -= this.HandleEditReferenceTube;
        this.remoteControlInstance.OnChangeUserEvent -= this.HandleChangeUser;
      }
    }

    /// <summary>
    /// Blocks the calling thread and checks every 100 ms until HandleConnectedStatus sets rk. It
    /// returns only at that point, so its result is true whenever it returns.
    /// </summary>
    private bool WaitForActCutStart()
    {
      while (!this.rk)
      {
        Thread.Sleep(100);
      }
      return true;
    }

    /// <summary>
    /// Returns true only after the answer handler for remoteProcessId has run. It returns false for
    /// a null id, a timeout or a cancellation, and adds the reason to ErrorMessageList. timeout is
    /// in seconds, and 0 waits with no time limit.
    /// </summary>
    private bool WaitForResult(IRemoteControlId remoteProcessId, IErrorMessageList errors, int timeout = 0, string processName = null)
    {
      IRemoteControlId id = remoteProcessId;
      bool result = false;
      bool flag7 = id == null;
      if (flag7)
      {
        // A null id means no request is pending. The errors that came with it are copied to
        // ErrorMessageList and logged, and false is returned without polling.
        bool flag8 = errors == null || errors.Count <= 0;
        if (!flag8)
        {
          foreach (IErrorMessage errorMessage in errors)
          {
            this.ErrorMessageList.Add(errorMessage.Message);
            Log.WriteLog(LogEventType.Error, "SolrozoCam Remote Process Response error message: " + errorMessage.Message, "", "");
          }
        }
      }
      else
      {
        // The polling runs on a pool thread, but task.Wait blocks the caller until that thread
        // ends, so the call behaves synchronously.
        // The wait registers its request, as piece .EditSequencedNesting's wait does, so that the answer handler's removal ends it.
        this.nestingIdLookUp.TryAdd(id, id);
        // result is a local captured by the lambda, so the value the loop leaves in it is the
        // value the method returns after task.Wait.
        Task task = Task.Run(() => {
          // Start time in milliseconds; only the timed branch reads it.
          int tik = Environment.TickCount;
          bool flag = timeout == 0;
          if (flag)
          {
            while (!result)
            {
              Thread.Sleep(50);
              // When tj returns true, the wait ends with a cancellation whose message carries the
              // id and the process name.
              bool flag2 = this.tj();
              if (flag2)
              {
                throw new OperationCanceledException(string.Concat(new string[]
                {
                  "Task was Cancelled!, wait for remote process ",
                  id.ToString(),
                  " ",
                  processName
                }));
              }
              // This check runs before result is refreshed. If the token is cancelled and no
              // request is pending, the wait ends with this exception even when id's own answer
              // has just removed it, and result stays false.
              bool flag3 = this.onRemoteControlEventCancellationToken.IsCancellationRequested && this.nestingIdLookUp.Keys.Count == 0 && !result;
              if (flag3)
              {
                throw new OperationCanceledException(string.Concat(new string[]
                {
                  "!OnRemoteActCutApplicationClose! Process Name = ",
                  processName,
                  "!OnRemoteActCutApplicationClose!"
                }));
              }
              // The request is done once its answer handler removed it.
              result = !this.nestingIdLookUp.ContainsKey(id);
            }
          }
          else
          {
            // The timed branch makes the same checks as the untimed one and adds a deadline
            // between the tj check and the closing check.
            while (!result)
            {
              Thread.Sleep(50);
              bool flag4 = this.tj();
              if (flag4)
              {
                throw new OperationCanceledException(string.Concat(new string[]
                {
                  "Task was Cancelled!, wait for remote process ",
                  id.ToString(),
                  " ",
                  processName
                }));
              }
              int num = Environment.TickCount - tik;
              // timeout is in seconds and the tick difference is in milliseconds. For example,
              // timeout 30 allows 30000 ms, so if no answer has come by the poll at about 30050
              // ms, that poll throws. Because polling runs every 50 ms, the limit can be passed by
              // up to about one interval.
              bool flag5 = num > timeout * 1000;
              if (flag5)
              {
                throw new TimeoutException("-9500:Return Value can not be received within waiting time! Timeout is " + timeout.ToString() + " second.");
              }
              bool flag6 = this.onRemoteControlEventCancellationToken.IsCancellationRequested && this.nestingIdLookUp.Keys.Count == 0 && !result;
              if (flag6)
              {
                throw new OperationCanceledException(string.Concat(new string[]
                {
                  "!OnRemoteActCutApplicationClose! Process Name = ",
                  processName,
                  "!OnRemoteActCutApplicationClose!"
                }));
              }
              // The request is done once its answer handler removed it.
              result = !this.nestingIdLookUp.ContainsKey(id);
            }
          }
        });
        try
        {
          // Exceptions thrown inside the task reach this call wrapped in an AggregateException,
          // and the second catch handles them.
          task.Wait();
        }
        catch (OperationCanceledException ex)
        {
          this.ErrorMessageList.Add(string.Format("In Wait For {0} Operation was cancelled!", ex.Message));
          Log.WriteLog(ex, "Task write log exception: Remote process", "", false);
        }
        catch (AggregateException ex)
        {
          // GetBaseException unwraps to the exception thrown in the loop. Cancellation messages
          // get the "In Wait For" prefix, while the timeout message is stored unchanged.
          Exception inner = ex.GetBaseException();
          this.ErrorMessageList.Add(inner is OperationCanceledException ? string.Format("In Wait For {0} Operation was cancelled!", inner.Message) : inner.Message);
          Log.WriteLog(inner, "Task write log exception: Remote process", "", false);
        }
      }
      // After a timeout or cancellation, result is false and the id stays in nestingIdLookUp until
      // a late answer handler removes it.
      return result;
    }

    /// <summary>
    /// Like the other plain handlers, this one only records errors and then releases the wait. It
    /// stores nothing in remoteNestingResponses.
    /// </summary>
    private void HandleChangeUser(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnChangeUserEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      // If the id was never registered, TryRemove finds nothing and returns false. The return
      // value is ignored, so an unexpected answer does no harm here.
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleConnectedStatus()
    {
      // This is the flag WaitForActCutStart polls, so setting it lets a blocked start wait return.
      this.rk = true;
    }

    private void HandleEditResourceParameter(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditResourceParameterEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditResource(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditResourceEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditMachinablePart(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditMachinablePartEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditOffcut(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditOffcutEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleCreateNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnCreateNestingEvent", remoteProcessId, message);
      // There are three outcomes. Success with a nesting payload stores the payload, cancel stores
      // null, and any other status stores nothing but still releases the wait.
      bool flag = message.Status == RemoteStatus.SUCCESS;
      if (flag)
      {
        // A successful response that is not an IRemoteNestingResponse stores nothing, the same as
        // a failure.
        IRemoteNestingResponse iRemoteNestingResponse = message as IRemoteNestingResponse;
        bool flag2 = iRemoteNestingResponse != null;
        if (flag2)
        {
          // An answer already stored for this id is kept, and a later success does not replace it.
          bool flag3 = !this.remoteNestingResponses.ContainsKey(remoteProcessId);
          if (flag3)
          {
            this.remoteNestingResponses.Add(remoteProcessId, iRemoteNestingResponse);
          }
        }
      }
      else
      {
        bool flag4 = message.Status == RemoteStatus.CANCELED;
        if (flag4)
        {
          // A null entry marks a cancelled request. An id with no entry at all means the request
          // neither succeeded with a payload nor was cancelled.
          this.remoteNestingResponses.Add(remoteProcessId, null);
        }
      }
      IRemoteControlId iRemoteControlId;
      // Removal runs after the store, so WaitForResult, which checks only the lookup, returns once
      // the answer is already in remoteNestingResponses.
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditNestingEvent", remoteProcessId, message);
      // Same outcomes as HandleCreateNesting: success with a nesting payload stores it, cancel
      // stores null, and any other status releases the wait with no entry.
      bool flag = message.Status == RemoteStatus.SUCCESS;
      if (flag)
      {
        IRemoteNestingResponse iRemoteNestingResponse = message as IRemoteNestingResponse;
        bool flag2 = iRemoteNestingResponse != null;
        if (flag2)
        {
          this.remoteNestingResponses.Add(remoteProcessId, iRemoteNestingResponse);
        }
      }
      else
      {
        bool flag3 = message.Status == RemoteStatus.CANCELED;
        if (flag3)
        {
          this.remoteNestingResponses.Add(remoteProcessId, null);
        }
      }
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleSequenceNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnSequenceNestingEvent", remoteProcessId, message);
      // Sequencing stores no payload, so success and cancel both store null, and this entry alone
      // cannot tell them apart. Error details come only from SetErrorMessageFromRemoteResponse.
      bool flag = message.Status == RemoteStatus.SUCCESS || message.Status == RemoteStatus.CANCELED;
      if (flag)
      {
        this.remoteNestingResponses.Add(remoteProcessId, null);
      }
      IRemoteControlId iRemoteControlId;
      // This runs for both sequence events, because Attach subscribes this handler to each of
      // them.
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleCreate3DNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      // Records the errors under its event name and releases the wait, without storing a response.
      this.SetErrorMessageFromRemoteResponse("OnCreate3DNestingEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditToolingNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      // Stores no response; the caller learns only from WaitForResult's result and
      // ErrorMessageList.
      this.SetErrorMessageFromRemoteResponse("OnEditToolingNestingEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditReferenceTube(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditReferenceTubeEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditNestingTube(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEditNestingTubeEvent", remoteProcessId, message);
      // Tube nesting edits follow the HandleEditNesting outcomes: success with a payload stores
      // it, cancel stores null, and any other status stores nothing.
      bool flag = message.Status == RemoteStatus.SUCCESS;
      if (flag)
      {
        IRemoteNestingResponse iRemoteNestingResponse = message as IRemoteNestingResponse;
        bool flag2 = iRemoteNestingResponse != null;
        if (flag2)
        {
          this.remoteNestingResponses.Add(remoteProcessId, iRemoteNestingResponse);
        }
      }
      else
      {
        bool flag3 = message.Status == RemoteStatus.CANCELED;
        if (flag3)
        {
          this.remoteNestingResponses.Add(remoteProcessId, null);
        }
      }
      IRemoteControlId iRemoteControlId;
      // As in the other nesting handlers, releasing the wait comes after the store.
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditMachinableTube(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      // The event name passed in labels the recorded errors so that they can be traced to this
      // request type.
      this.SetErrorMessageFromRemoteResponse("OnEditMachinableTubeEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEdit3DResourceParameter(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEdit3DResourceParameterEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEdit3DResourceInfo(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.SetErrorMessageFromRemoteResponse("OnEdit3DResourceInfoEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEdit3DResource(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      // Records errors and releases the wait. Callers of 3D resource edits read only the boolean
      // from WaitForResult and the error list.
      this.SetErrorMessageFromRemoteResponse("OnEdit3DResourceEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditResourceInfo(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      // Last of the plain handlers. Any new answer event needs a handler here that removes the id,
      // or WaitForResult for that request waits until its timeout or cancellation.
      this.SetErrorMessageFromRemoteResponse("OnEditResourceInfoEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.nestingIdLookUp.TryRemove(remoteProcessId, out iRemoteControlId);
    }
  }
}
