// Written from their callers (no piece of 4.0.3 declares them): the start flags, the request wait, five editors' response handlers, the cockpit and the tube edit's metrics update.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Actcut.ActcutRemoteControl;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The members the user interface's pieces read and no piece declares. rj and rk hold the places of the 4.0.2 wrapper's
    /// (135) isRemoteControlInitialized and isRemoteControlConnected (the one-letter fields in declaration order, as 123's
    /// single-file UI shows them); the request wait is written from 135's WaitForRemoteCompletion.
    /// </summary>
    public partial class SolrozoCamUI
    {
        // Set once the engine's Init has run (InitializeSolutionClient runs it at most once).
        private bool rj;

        // Set by the connected-status event (OnConnect); WaitForConnect waits for it.
        private bool rk;

        // Parks the request id until a response handler removes it from gkRemoteControlIdList; timeout in milliseconds, 0
        // waits without limit. The editor's process (by name) or the engine's is announced through SolrozoCAMStarted. A request
        // that timed out stays parked (ChangeSolrozoCamUserInternal waits again on it).
        private void WaitForRequestResult(IRemoteControlId id, int timeout, string processName, out bool result)
        {
            gkRemoteControlIdList.TryAdd(id, id);
            Stopwatch stopWatch = Stopwatch.StartNew();
            int processId = processName != null ? Process.GetProcessesByName(processName).FirstOrDefault()?.Id ?? 0 : gkProcessIdToValideInstance;
            if (processId != 0)
            {
                RaiseSolrozoCAMStarted(processId);
            }

            bool idle = false;
            while (gkRemoteControlIdList.ContainsKey(id) && !idle)
            {
                Thread.Sleep(500);
                idle = timeout > 0 && stopWatch.Elapsed.TotalMilliseconds > timeout;
                if (processName != null && processId == 0)
                {
                    processId = Process.GetProcessesByName(processName).FirstOrDefault()?.Id ?? 0;
                    if (processId != 0)
                    {
                        RaiseSolrozoCAMStarted(processId);
                    }
                }
            }

            result = !idle;
        }

        // The editors' answers Subscribe attaches and no piece holds, handled as the pieces' other editors' answers.
        private void OnEdit3DResourceParameter(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEdit3DResourceParameter", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEdit3DResource(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEdit3DResource", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditMachinableTube(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditMachinableTube", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        private void OnEditResourceInfo(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditResourceInfo", id, response);
            gkRemoteControlIdList.TryRemove(id, out _);
        }

        // A tube nesting edit's answer is kept as the nesting edit's is (OnEditNesting): OpenNestingTube reads it.
        private void OnEditNestingTube(IRemoteControlId id, IRemoteResponse response)
        {
            WriteTrace("OnEditNestingTube", id, response);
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

        // The cockpit the login shows for the user before it logs in: nothing shows what it opens or returns.
        private bool SolrozoCockpitShow(ISolrozoCamUser solrozoCamUser)
        {
            throw new NotImplementedException("SolrozoCamUI.SolrozoCockpitShow: no piece shows what the cockpit shows or returns");
        }

        // The metrics update after a tube nesting edit created nestings: nothing shows what it writes.
        private void UpdateSolrozoComponentMetrix(Jalvavel.Solrozo.Base.Model.NestingTubeEditResponse nestingTubeEditResponse, string barGuid)
        {
            throw new NotImplementedException("SolrozoCamUI.UpdateSolrozoComponentMetrix: no piece shows what the metrics update writes");
        }
    }
}
