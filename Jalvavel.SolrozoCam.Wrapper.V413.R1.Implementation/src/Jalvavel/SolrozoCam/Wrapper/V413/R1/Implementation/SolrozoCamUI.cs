/*
 * Connects to the remote CAM application on demand and forwards editing requests for cutting
 * machine parameters and drafter parts to it. The RemoteControlLink getter connects the link, sets
 * the ready flag and records the remote process id. Each editing call then checks that flag,
 * resets the error bag, and when the link is not ready raises an error and returns false. A
 * thread-safe Started event lets subscribers be added or removed from any thread. Automatic login
 * runs a retrying user change on the thread pool and blocks until it finishes.
 */
using Actcut.ActcutRemoteControl;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private const string editorNamespace = "Wpm.Implement.Editor";

        #region Suffix

        private const string NestingSuffix = "_NESTING";
        private const string SequencedNestingSuffix = "_SEQUENCED_NESTING";
        private const string SequencedNestingTubeSuffix = "_SEQUENCED_NESTING_TUBE";
        private const string ReferenceSuffix = "_REFERENCE";
        private const string NameSuffix = "_NAME";

        #endregion Suffix

        /// <summary>
        /// Set only by the RemoteControlLink getter; IsRemoteReady reads it without ever trying to
        /// connect.
        /// </summary>
        private bool isRemoteReady;
        private bool isEditorOpen;
        private bool isAborted;

        private readonly IRemoteControl remoteControl;

        private ISolrozoCamContext solrozoCamContext;
        private ISolrozoCamUser solrozoCamUser;

        private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> pendingRequests;
        private Dictionary<IRemoteControlId, IRemoteNestingResponse> nestingResponses;

        private bool IsBusy;
        /// <summary>
        /// Stays 0 when neither the reflected process nor the lookup by name finds a process.
        /// </summary>
        private int remoteProcessId;

        private Started solrozoCamStarted;

        private ConcurrentBag<string> errorMessages;

        public event Started SolrozoCAMStarted
        {
            // Lock-free add: combine the handler with the delegate read earlier, then swap it in
            // only if the field still holds that delegate. If another thread changed it in
            // between, CompareExchange returns the newer delegate, so the loop combines again with
            // that one and no subscription is lost.
            add
            {
                Started current = solrozoCamStarted;
                Started previous;
                do
                {
                    previous = current;
                    Started combined = (Started)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref solrozoCamStarted, combined, previous);
                } while ((object)current != (object)previous);
            }
            // Mirrors the add accessor; Delegate.Remove on a handler that is not subscribed
            // returns the delegate unchanged, so the swap still succeeds.
            remove
            {
                Started current = solrozoCamStarted;
                Started previous;
                do
                {
                    previous = current;
                    Started reduced = (Started)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref solrozoCamStarted, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }

        public ISolrozoCamContext SolrozoCamContext
        {
            get { return solrozoCamContext; }
            set { solrozoCamContext = value; }
        }

        public ISolrozoCamUser SolrozoCamUser
        {
            get { return solrozoCamUser; }
            set { solrozoCamUser = value; }
        }

        public ConcurrentBag<string> ErrorMessageList
        {
            get { return errorMessages; }
            internal set { errorMessages = value; }
        }

        private IRemoteControl RemoteControlLink
        {
            get
            {
                // While the flag is false, every access tries to connect again; once it is true,
                // the cached link is returned with no further checks.
                if (!isRemoteReady)
                {
                    Log.WriteLog(LogEventType.Trace, StringResources.GetString(32791));
                    // The && short-circuits, so WaitForConnected runs only when
                    // ConnectRemoteControl returned true.
                    isRemoteReady = ConnectRemoteControl() && WaitForConnected();
                    try
                    {
                        // Reads a non-public instance field of RemoteControl by reflection to get
                        // its process. Any exception is swallowed by the empty catch, which leaves
                        // remoteProcessId unchanged.
                        FieldInfo processField = typeof(RemoteControl).GetField(StringResources.GetString(32831), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
                        object processValue = processField == null ? null : processField.GetValue(remoteControl);
                        Process process = processValue as Process;
                        if (process != null)
                            remoteProcessId = process.Id;
                    }
                    catch
                    {
                    }

                    // Fallback: take the first process with the resource-named process name; with
                    // no match the id stays 0.
                    if (remoteProcessId == 0)
                    {
                        Process process = Process.GetProcessesByName(StringResources.GetString(32963)).FirstOrDefault();
                        remoteProcessId = process == null ? 0 : process.Id;
                        Log.WriteLog(LogEventType.Trace, string.Format(StringResources.GetString(33001), remoteProcessId));
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Trace, string.Format(StringResources.GetString(32938), remoteProcessId));
                    }
                }
                return remoteControl;
            }
        }

        /// <summary>
        /// Check SolrozoCAM remote control is connected and ready
        /// </summary>
        private bool IsRemoteReady
        {
            get
            {
                return isRemoteReady;
            }
        }

        public SolrozoCamUI()
        {
            remoteControl = new RemoteControl();
            // Both collections are created here, so ErrorMessageList and the request maps are
            // never null after construction.
            ErrorMessageList = new ConcurrentBag<string>();
            pendingRequests = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
            nestingResponses = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
        }

        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
            this.solrozoCamUser = solrozoCamUser;
        }

        #region IMPLEMENT ISolrozoCamUI Interface

        public bool DoAutomaticLogin()
        {
            ChangeUserContext changeUserContext = new ChangeUserContext();
            changeUserContext.owner = this;
            changeUserContext.result = true;
            Log.WriteLog(LogEventType.Trace, StringResources.GetString(33067));
            // Task.Run(...).Wait() blocks the caller until the retry loop ends. Because result was
            // preset to true, it stays true unless ChangeUserWithRetry sets it to false.
            Task.Run(new Action(changeUserContext.ChangeUserWithRetry)).Wait();
            Log.WriteLog(LogEventType.Trace, string.Format(StringResources.GetString(33230), changeUserContext.result));
            return changeUserContext.result;
        }

        /// <summary>
        /// Open Solrozo Profile Editor.
        /// </summary>
        public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction)
        {
            if (IsRemoteReady)
            {
                // A fresh bag per call, so messages from an earlier operation are not reported for
                // this one.
                ErrorMessageList = new ConcurrentBag<string>();
                Log.WriteLog(LogEventType.Trace, string.Format("With parameters solrozoCamCuttingMachine={0} and editorTypeAction={1}", solrozoCamCuttingMachine, editorTypeAction));
                // 3D actions go to the 3D resource editor and all other actions go to the standard
                // one. The chosen editor's result is returned directly.
                if (RscEditorTypeActionHelper.Is3DMachine(editorTypeAction))
                    return Edit3DCuttingMachineResource(solrozoCamCuttingMachine, editorTypeAction);
                else
                    return EditCuttingMachineResource(solrozoCamCuttingMachine, editorTypeAction);
            }
            else
            {
                string errorMessage = "SolrozoCAM was not in a valid state to execute StartNesting";

                // The error is raised and logged, and the method returns false without contacting
                // the remote link.
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Trace, "The SolrozoCAM control was forced to shutdown:" + errorMessage);
                return false;
            }
        }

        public bool OpenDrafterPart(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity solrozoPart, string emfFile)
        {
            IRemoteControlId remoteControlId = default;
            global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errorMessageList = default;
            string text = default;
            Log.WriteLog(LogEventType.Trace, string.Format("With parameters solrozoPart={0}", solrozoPart));
            bool returnResult = true;
            // With a ready link and a null part, nothing is edited and the method returns the
            // initial true.
            if (IsRemoteReady)
            {
                ErrorMessageList = new ConcurrentBag<string>();
                if (solrozoPart != null)
                {
                    // Snapshot of an integer field taken before editing. It is compared with the
                    // same field afterwards to tell whether the part was changed, for example 5
                    // before and 6 after.
                    int entityFieldID = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt(StringResources.GetString(34761));
                    // Goes through RemoteControlLink, which returns the request id and error list
                    // that RunProcessAndWait uses to wait for the edit to finish.
                    remoteControlId = RemoteControlLink.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out errorMessageList);
                    Log.WriteLog(LogEventType.Trace, string.Format("With parameters solrozoPart={0}", remoteControlId));
                    returnResult = RunProcessAndWait(remoteControlId, errorMessageList, 0, null);//Check result - at the end of execute command
                    // After OpenDrafter done, export the preview when the part was changed
                    if (returnResult && entityFieldID != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt(StringResources.GetString(34761)))
                    {
                        // Reached only when the run succeeded and the field value differs from the
                        // snapshot; the preview result becomes the return value.
                        SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(SolrozoCamContext, null);
                        returnResult = solrozoCamPartManager.PartExportPreview(new Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoPart)), emfFile);
                    }
                    else
                    {
                        // Covers both a failed run and an unchanged part, so closing the drafter
                        // without changes also yields false.
                        returnResult = false;
                    }
                }
                Log.WriteLog(LogEventType.Trace, string.Format("Returned {0}", returnResult));
            }
            else
            {
                // No edit is attempted when the link is not ready; the error is raised and logged
                // instead.
                returnResult = false;

                text = "SolrozoCAM was not in a valid state to execute StartNesting";
                RaiseSolrozoCAMError(text);
                Log.WriteLog(LogEventType.Trace, "The SolrozoCAM control was forced to shutdown:" + text);
            }
            return returnResult;
        }

        #endregion IMPLEMENT ISolrozoCamUI Interface
    }
}
