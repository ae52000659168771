/*
 * Drives an external CAM application through a remote-control object that is created in the
 * constructor but initialized only on the first read of the private remoteControl getter, which
 * also records the controlled process id. DoAutomaticLogin forces that first read on a worker
 * thread and reports whether initialization succeeded. EditCutMachineParameters relies on that
 * flag and does not initialize anything itself, so a login must come first; it then dispatches to
 * a 3D or non-3D editing routine. The isInitialized flag is the shared gate between these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.V410.R1;
using System.Reflection;
using System.Diagnostics;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using System.Timers;
using System.Collections.Concurrent;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.ActcutRemoteControl;
using System.Threading.Tasks;
using Jalvavel.Solrozo.Base.Model;
using Actcut.ActcutModelManager;
using Actcut.ResourceModel;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region Constants

        private const string editorNs = "Wpm.Implement.Editor";
        private const string suffixNesting = "_NESTING";
        private const string suffixSequencedNesting = "_SEQUENCED_NESTING";
        private const string suffixSequencedNestingTube = "_SEQUENCED_NESTING_TUBE";
        private const string suffixReference = "_REFERENCE";
        private const string suffixName = "_NAME";

        #endregion

        #region Fields

        private bool isLoggedIn;
        private bool isDisposed;
        private readonly IRemoteControl remoteControlInstance;
        private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> nestingIdLookUp;
        private Dictionary<IRemoteControlId, IRemoteNestingResponse> remoteNestingResponses;
        private bool isNestingRunning;
        /// <summary>
        /// Zero means no process id has been found yet.
        /// </summary>
        private int almacamProcessId;

        #endregion

        #region Properties

        public event Started SolrozoCAMStarted;
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        public ISolrozoCamUser SolrozoCamUser { get; set; }
        public ConcurrentBag<string> ErrorMessageList { get; internal set; }

        /// <summary>
        /// Lazy loaded member instance for remotecontrol interface.
        /// </summary>
        private IRemoteControl remoteControl
        {
            get
            {
                if (!isInitialized)
                {
                    Log.WriteLog(LogEventType.VERBOSE, "Loading remote control...", string.Empty, string.Empty);

                    // Because of short-circuiting, Init runs only when IsRunning reports false; if
                    // the application is already running, the flag stays false and the next read
                    // of the getter tries again.
                    isInitialized = !IsRunning() && Init();

                    try
                    {
                        // Reads the non-public instance field "_process" of RemoteControl by
                        // reflection. If the field does not exist, ft is null and the ?. yields
                        // null, and any exception is swallowed, so either way control falls
                        // through to the name-based lookup below.
                        FieldInfo ft = ((Type)typeof(RemoteControl)).GetField("_process", BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic);
                        Process process = ft?.GetValue(remoteControlInstance) as Process;
                        if (process != null)
                        {
                            almacamProcessId = process.Id;
                        }
                    }
                    catch
                    {
                    }

                    // If the reflection route gave no id, the first process named "SolrozoCam" is
                    // used instead; with no such process the id stays 0.
                    if (almacamProcessId == default)
                    {
                        almacamProcessId = Process.GetProcessesByName("SolrozoCam").FirstOrDefault()?.Id ?? default;
                        Log.WriteLog(LogEventType.VERBOSE, $"Finding Process by IDENT Name=[{almacamProcessId}]", string.Empty, string.Empty);
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.VERBOSE, $"Remote Control Process available => Connected Process Id=[{almacamProcessId}]", string.Empty, string.Empty);
                    }

                }

                // The instance is returned whether or not initialization succeeded, so callers
                // must check isInitialized rather than test for null.
                return remoteControlInstance;
            }
        }

        /// <summary>
        /// Set only by the remoteControl getter; stays false until Init succeeds.
        /// </summary>
        private bool isInitialized { get; set; } = false;

        #endregion

        #region Constructors

        public SolrozoCamUI()
        {
            remoteControlInstance = new RemoteControl();
            ErrorMessageList = new ConcurrentBag<string>();
            nestingIdLookUp = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
            remoteNestingResponses = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
        }

        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser) :
            this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamUser = solrozoCamUser;
        }

        #endregion

        #region Methods

        public bool DoAutomaticLogin()
        {
            bool result = default;

            void startSolrozoCamAction()
            {
                // The getter never returns null, so a failed initialization is detected through isInitialized.
                if (remoteControl == null || !isInitialized)
                {
                    string errorMessage = $"ERROR Unable to launch SolrozoCAM by RemoteControl (Null-Reference) ...";
                    Log.WriteLog(LogEventType.VERBOSE, errorMessage, "", "");
                    result = false;
                    return;
                }
            }

            result = true;

            Log.WriteLog(LogEventType.VERBOSE, "Remote control loaded.", "", "");

            // Wait blocks until the worker finishes, so the logged and returned result already
            // reflects the worker's check.
            Task.Run(() => startSolrozoCamAction()).Wait();

            Log.WriteLog(LogEventType.VERBOSE, String.Format("Result={0} ...", result), "", "");

            return result;
        }

        public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction)
        {
            // Only the flag is tested here and the getter is not read, so this call never triggers
            // initialization on its own.
            if (isInitialized == false)
            {
                string errorMessage = "SolrozoCAM neither initialized nor connected!";
                Log.WriteLog(LogEventType.VERBOSE, errorMessage, "", "");
                RaiseSolrozoCAMError(errorMessage);
                return false;
            }

            // A fresh bag per call keeps errors from earlier edits out of this call's list.
            ErrorMessageList = new ConcurrentBag<string>();

            Log.WriteLog(LogEventType.VERBOSE, $"Loading parameter values of cutting machine '{solrozoCamCuttingMachine}' with {editorTypeAction} by remote control...", "", "");

            // The editor action alone selects the routine: 3D machine actions go to
            // ExcuteActcutAPI3, and every other action goes to ExcuteActcutAPI.
            if (RscEditorTypeActionHelper.Is3DMachine(editorTypeAction))
            {
                return ExcuteActcutAPI3(solrozoCamCuttingMachine, editorTypeAction);
            }
            else
            {
                return ExcuteActcutAPI(solrozoCamCuttingMachine, editorTypeAction);
            }
        }

        #endregion
    }
}
