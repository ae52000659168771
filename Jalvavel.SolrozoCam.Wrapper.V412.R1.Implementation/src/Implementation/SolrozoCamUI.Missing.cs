using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Actcut.ActcutRemoteControl;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;
using SolrozoCAMConstants = Actcut.SolrozoCAMConstants.SolrozoCAMConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// What the user interface's pieces use and no piece of this version holds.
    /// </summary>
    public partial class SolrozoCamUI
    {
        // The process names the response handlers log and the message formats ProcessResponse writes: names of the class
        // no piece holds; their values did not come with the commit, so reading one throws.
        private static string C_N82 => throw new NotSupportedException("SolrozoCamUI.C_N82: its value did not come with the commit");
        private static string C_N113 => throw new NotSupportedException("SolrozoCamUI.C_N113: its value did not come with the commit");
        private static string C_N134 => throw new NotSupportedException("SolrozoCamUI.C_N134: its value did not come with the commit");
        private static string C_N153 => throw new NotSupportedException("SolrozoCamUI.C_N153: its value did not come with the commit");
        private static string C_N157 => throw new NotSupportedException("SolrozoCamUI.C_N157: its value did not come with the commit");
        private static string C_N172 => throw new NotSupportedException("SolrozoCamUI.C_N172: its value did not come with the commit");
        private static string C_N228 => throw new NotSupportedException("SolrozoCamUI.C_N228: its value did not come with the commit");
        private static string C_N241 => throw new NotSupportedException("SolrozoCamUI.C_N241: its value did not come with the commit");
        private static string C_N256 => throw new NotSupportedException("SolrozoCamUI.C_N256: its value did not come with the commit");
        private static string C_N272 => throw new NotSupportedException("SolrozoCamUI.C_N272: its value did not come with the commit");
        private static string C_N284 => throw new NotSupportedException("SolrozoCamUI.C_N284: its value did not come with the commit");
        private static string C_N289 => throw new NotSupportedException("SolrozoCamUI.C_N289: its value did not come with the commit");
        private static string C_N308 => throw new NotSupportedException("SolrozoCamUI.C_N308: its value did not come with the commit");
        private static string C_N322 => throw new NotSupportedException("SolrozoCamUI.C_N322: its value did not come with the commit");
        private static string C_N326 => throw new NotSupportedException("SolrozoCamUI.C_N326: its value did not come with the commit");
        private static string C_N337 => throw new NotSupportedException("SolrozoCamUI.C_N337: its value did not come with the commit");
        private static string N4 => throw new NotSupportedException("SolrozoCamUI.N4: its value did not come with the commit");
        private static string N5 => throw new NotSupportedException("SolrozoCamUI.N5: its value did not come with the commit");
        private static string N6 => throw new NotSupportedException("SolrozoCamUI.N6: its value did not come with the commit");
        private static string N7 => throw new NotSupportedException("SolrozoCamUI.N7: its value did not come with the commit");
        private static string N71 => throw new NotSupportedException("SolrozoCamUI.N71: its value did not come with the commit");

        // The error list the automation pieces hand the engine's editors.
        private IErrorMessageList Error;

        // Set when the engine's remote control reports it is connected (ConnectedStatusEvent).
        private bool IsConnectingServer { get; set; }

        // Tested by Dispose before closing the remote control; no piece sets it, so Dispose never closes it.
        private bool _isConnectedServer;

        /// <summary>
        /// Whether the engine's remote program already runs (the process name the remote-control getter looks up).
        /// </summary>
        private bool CheckActcutRemoteExist()
        {
            return Process.GetProcessesByName("ActcutRemote").Any();
        }

        /// <summary>
        /// The flat cutting machine's editor: as the 3D one (HandleRemoteResourceModel), over the 2D machine manager and the
        /// engine's resource editor.
        /// </summary>
        private bool EditFlatCutMachineParameters(SolrozoCamCuttingMachine cuttingMachine, RscEditorTypeAction rscEditorTypeAction)
        {
            IEntity resource = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(_solrozoCamContext).GetCutMachine(cuttingMachine.Id)).MachineEntity;

            // An id of -1 means no cutting machine resource was found, so no editor is opened.
            if (resource.Id == -1)
            {
                return false;
            }

            IErrorMessageList editorMessageList = null;
            IRemoteControlId editorRemoteId = _activeInterface.EditResource(resource, ref editorMessageList);
            return WaitProcess(editorRemoteId, editorMessageList, 0, null);
        }

        // The tooling nesting editor's answer, handled as the other editors' answers.
        private void EditToolingNestingResponseEvent(IRemoteControlId id, IRemoteResponse response)
        {
            ProcessResponse("EditToolingNesting", id, response);

            _dictionaryResponseNestingId.TryRemove(id, out _);
        }

        // Links the nestings the tube nesting edit created to their bar, as 4.1.1's twin does: each one gets the bar's guid in the
        // name field that SolrozoCamTubeManager.FindNestingTube finds a bar's nestings by.
        private void UpdateNestingGuid(NestingTubeEditResponse nestingTubeEditResponse, string barGuid)
        {
            IContext context = SolrozoCamHelper.ToContext(_solrozoCamContext.Context);
            foreach (int nestingId in nestingTubeEditResponse.CreatedNestingIdList)
            {
                IEntity nesting = context.EntityManager.GetEntity(nestingId, SolrozoCAMConstants.FAMILY_3DCELLNESTINGTUBE);
                if (nesting != null)
                {
                    nesting.SetFieldValue(SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME, barGuid);
                    nesting.Save();
                }
            }
        }

        /// <summary>
        /// Waits for one remote command: the id is registered as awaited and the wait lasts while it stays so (each response
        /// handler removes it), as StartSolrozoCAM waits; the result is true when the answer came before the timeout (0: no
        /// limit).
        /// </summary>
        private class Waiter
        {
            public SolrozoCamUI owner;
            public int timeout;
            public bool result;
            public string processName;
            public IRemoteControlId id;

            public void WaitCommandResult()
            {
                owner._dictionaryResponseNestingId.TryAdd(id, id);
                Stopwatch sw = Stopwatch.StartNew();
                bool isTimedOut = false;
                while (owner._dictionaryResponseNestingId.ContainsKey(id) && !isTimedOut)
                {
                    Thread.Sleep(100);
                    if (timeout > 0 && sw.Elapsed.TotalMilliseconds > timeout)
                        isTimedOut = true;
                }
                result = !isTimedOut;
            }
        }
    }
}
