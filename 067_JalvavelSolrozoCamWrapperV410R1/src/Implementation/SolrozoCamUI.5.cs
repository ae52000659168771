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
      bool flag = this.rl == null;
      if (!flag)
      {
        this.rl.OnConnectedStatusEvent += this.HandleConnectedStatus;
        this.rl.OnCreateNestingEvent += this.HandleCreateNesting;
        this.rl.OnEditNestingEvent += this.HandleEditNesting;
        this.rl.OnSequenceNestingEvent += this.HandleSequenceNesting;
        // Plain sequencing and editing an already sequenced nesting share one handler, which logs
        // both under the "OnSequenceNestingEvent" name.
        this.rl.OnEditSequencedNestingEvent += this.HandleSequenceNesting;
        this.rl.OnEditResourceParameterEvent += this.HandleEditResourceParameter;
        this.rl.OnEdit3DResourceParameterEvent += this.HandleEdit3DResourceParameter;
        this.rl.OnEditResourceEvent += this.HandleEditResource;
        this.rl.OnEdit3DResourceEvent += this.HandleEdit3DResource;
        this.rl.OnEditResourceInfoEvent += this.HandleEditResourceInfo;
        this.rl.OnEdit3DResourceInfoEvent += this.HandleEdit3DResourceInfo;
        this.rl.OnEditMachinablePartEvent += this.HandleEditMachinablePart;
        this.rl.OnEditMachinableTubeEvent += this.HandleEditMachinableTube;
        this.rl.OnEditOffcutEvent += this.HandleEditOffcut;
        this.rl.OnEditToolingNestingEvent += this.HandleEditToolingNesting;
        this.rl.OnEditNestingTubeEvent += this.HandleEditNestingTube;
        this.rl.OnEditReferenceTubeEvent += this.HandleEditReferenceTube;
        this.rl.OnChangeUserEvent += this.HandleChangeUser;
      }
    }

    /// <summary>
    /// Mirrors AttachSolrozoCamUIEventHandling one for one. A handler left attached here would keep
    /// receiving events after detach.
    /// </summary>
    private void DetachSolrozoCamUIEventHandling()
    {
      bool flag = this.rl == null;
      if (!flag)
      {
        this.rl.OnConnectedStatusEvent -= this.HandleConnectedStatus;
        this.rl.OnCreateNestingEvent -= this.HandleCreateNesting;
        this.rl.OnEditNestingEvent -= this.HandleEditNesting;
        this.rl.OnSequenceNestingEvent -= this.HandleSequenceNesting;
        this.rl.OnEditSequencedNestingEvent -= this.HandleSequenceNesting;
        this.rl.OnEditResourceParameterEvent -= this.HandleEditResourceParameter;
        this.rl.OnEdit3DResourceParameterEvent -= this.HandleEdit3DResourceParameter;
        this.rl.OnEditResourceEvent -= this.HandleEditResource;
        this.rl.OnEdit3DResourceEvent -= this.HandleEdit3DResource;
        this.rl.OnEditResourceInfoEvent -= this.HandleEditResourceInfo;
        this.rl.OnEdit3DResourceInfoEvent -= this.HandleEdit3DResourceInfo;
        this.rl.OnEditMachinablePartEvent -= this.HandleEditMachinablePart;
        this.rl.OnEditMachinableTubeEvent -= this.HandleEditMachinableTube;
        this.rl.OnEditOffcutEvent -= this.HandleEditOffcut;
        this.rl.OnEditToolingNestingEvent -= this.HandleEditToolingNesting;
        this.rl.OnEditNestingTubeEvent -= this.HandleEditNestingTube;
        this.rl.OnEditReferenceTubeEvent -= this.HandleEditReferenceTube;
        this.rl.OnChangeUserEvent -= this.HandleChangeUser;
      }
    }

    /// <summary>
    /// Polls every 100 ms until HandleConnectedStatus sets rk. There is no time limit, so this
    /// blocks until the program reports a connection. Once the loop exits it always returns true.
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
    /// Waits for the response to one remote request. A null id means the request was never issued,
    /// so the errors it returned are copied into ErrorMessageList and logged instead, and false is
    /// returned. A timeout of 0 means no time limit; any other value is in seconds.
    /// </summary>
    private bool WaitForResult(IRemoteControlId remoteProcessId, IErrorMessageList errors, int timeout = 0, string processName = null)
    {
      IRemoteControlId id = remoteProcessId;
      bool result = false;
      bool flag7 = id == null;
      if (flag7)
      {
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
        Task task = Task.Run(() => {
          // Elapsed time is measured as a difference of TickCount values. In the default unchecked
          // context, int subtraction still gives the right interval when TickCount wraps past
          // int.MaxValue.
          int tik = Environment.TickCount;
          bool flag = timeout == 0;
          if (flag)
          {
            while (!result)
            {
              Thread.Sleep(50);
              // The caller's cancellation is checked first on every 50 ms pass, so it wins over
              // both the timeout and the close check.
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
              // This treats the program as closed only when the remote-control token is cancelled
              // and no request is pending in ro. Handlers remove their request from ro as they
              // complete, so a cancelled token alone does not end the wait while other requests
              // are still outstanding.
              bool flag3 = this.onRemoteControlEventCancellationToken.IsCancellationRequested && this.ro.Keys.Count == 0 && !result;
              if (flag3)
              {
                throw new OperationCanceledException(string.Concat(new string[]
                {
                  "!OnRemoteActCutApplicationClose! Process Name = ",
                  processName,
                  "!OnRemoteActCutApplicationClose!"
                }));
              }
            }
          }
          else
          {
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
              // The limit is in seconds and is compared in milliseconds. For example, a timeout of
              // 30 gives up once more than 30000 ms have passed.
              bool flag5 = num > timeout * 1000;
              if (flag5)
              {
                // The "-9500:" prefix is part of the message text, so keep it if the message is
                // reworded.
                throw new TimeoutException("-9500:Return Value can not be received within waiting time! Timeout is " + timeout.ToString() + " second.");
              }
              bool flag6 = this.onRemoteControlEventCancellationToken.IsCancellationRequested && this.ro.Keys.Count == 0 && !result;
              if (flag6)
              {
                throw new OperationCanceledException(string.Concat(new string[]
                {
                  "!OnRemoteActCutApplicationClose! Process Name = ",
                  processName,
                  "!OnRemoteActCutApplicationClose!"
                }));
              }
            }
          }
        });
        try
        {
          task.Wait();
        }
        catch (OperationCanceledException ex)
        {
          this.ErrorMessageList.Add(string.Format("In Wait For {0} Operation was cancelled!", ex.Message));
          Log.WriteLog(ex, "Task write log exception: Remote process", "", false);
        }
      }
      return result;
    }

    /// <summary>
    /// Like the other edit handlers without a result, this logs the event through sv and then drops
    /// the id from the pending set ro.
    /// </summary>
    private void HandleChangeUser(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnChangeUserEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleConnectedStatus()
    {
      // Releases WaitForActCutStart.
      this.rk = true;
    }

    private void HandleEditResourceParameter(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditResourceParameterEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditResource(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditResourceEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditMachinablePart(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditMachinablePartEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditOffcut(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditOffcutEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    /// <summary>
    /// Records the outcome of a nesting request in rp under its id. Success stores the nesting
    /// response and cancellation stores null, so a request that ended with no nesting still has an
    /// entry. Any other status leaves rp unchanged.
    /// </summary>
    private void HandleCreateNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnCreateNestingEvent", remoteProcessId, message);
      bool flag = message.Status == RemoteStatus.Success;
      if (flag)
      {
        IRemoteNestingResponse iRemoteNestingResponse = message as IRemoteNestingResponse;
        bool flag2 = iRemoteNestingResponse != null;
        if (flag2)
        {
          // A second success event for the same id keeps the first stored response.
          bool flag3 = !this.rp.ContainsKey(remoteProcessId);
          if (flag3)
          {
            // Only a response that is an IRemoteNestingResponse is stored; any other success
            // message stores nothing.
            this.rp.Add(remoteProcessId, iRemoteNestingResponse);
          }
        }
      }
      else
      {
        bool flag4 = message.Status == RemoteStatus.Cancelled;
        if (flag4)
        {
          this.rp.Add(remoteProcessId, null);
        }
      }
      IRemoteControlId iRemoteControlId;
      // Each handler removes its id from ro last, after rp has been updated. This removal is what
      // the close check in WaitForResult counts.
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    /// <summary>
    /// Same outcome rules as HandleCreateNesting, but without the duplicate check before storing a
    /// success.
    /// </summary>
    private void HandleEditNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditNestingEvent", remoteProcessId, message);
      bool flag = message.Status == RemoteStatus.Success;
      if (flag)
      {
        IRemoteNestingResponse iRemoteNestingResponse = message as IRemoteNestingResponse;
        bool flag2 = iRemoteNestingResponse != null;
        if (flag2)
        {
          this.rp.Add(remoteProcessId, iRemoteNestingResponse);
        }
      }
      else
      {
        bool flag3 = message.Status == RemoteStatus.Cancelled;
        if (flag3)
        {
          this.rp.Add(remoteProcessId, null);
        }
      }
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    /// <summary>
    /// Sequencing yields no nesting response to keep. Both success and cancellation store null
    /// under the id, so rp records only that the request finished.
    /// </summary>
    private void HandleSequenceNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnSequenceNestingEvent", remoteProcessId, message);
      bool flag = message.Status == RemoteStatus.Success || message.Status == RemoteStatus.Cancelled;
      if (flag)
      {
        this.rp.Add(remoteProcessId, null);
      }
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleCreate3DNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnCreate3DNestingEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditToolingNesting(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditToolingNestingEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditReferenceTube(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditReferenceTubeEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    /// <summary>
    /// Tube nesting follows the same rules as HandleEditNesting: a nesting response on success,
    /// null on cancellation, nothing otherwise.
    /// </summary>
    private void HandleEditNestingTube(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditNestingTubeEvent", remoteProcessId, message);
      bool flag = message.Status == RemoteStatus.Success;
      if (flag)
      {
        IRemoteNestingResponse iRemoteNestingResponse = message as IRemoteNestingResponse;
        bool flag2 = iRemoteNestingResponse != null;
        if (flag2)
        {
          this.rp.Add(remoteProcessId, iRemoteNestingResponse);
        }
      }
      else
      {
        bool flag3 = message.Status == RemoteStatus.Cancelled;
        if (flag3)
        {
          this.rp.Add(remoteProcessId, null);
        }
      }
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditMachinableTube(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditMachinableTubeEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEdit3DResourceParameter(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEdit3DResourceParameterEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEdit3DResourceInfo(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEdit3DResourceInfoEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEdit3DResource(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEdit3DResourceEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }

    private void HandleEditResourceInfo(IRemoteControlId remoteProcessId, IRemoteResponse message)
    {
      this.sv("OnEditResourceInfoEvent", remoteProcessId, message);
      IRemoteControlId iRemoteControlId;
      this.ro.TryRemove(remoteProcessId, out iRemoteControlId);
    }
  }
}
