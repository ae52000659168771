/*
 * Wraps a remote-control connection to an external CAM program. The constructors create the
 * remote-control object and empty collections. Reading the private RemoteControl property goes
 * online lazily, and records the id of the controlled process. DoAutomaticLogin runs the
 * connection steps on a worker task and blocks until they end. EditCutMachineParameters checks
 * IsOnline and sends the edit either to the 3D editor or to the editor that works through an OID.
 * IsOnline only reads the flag, so it never starts going online itself.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Actcut.ActcutRemoteControl;
using Wpm.Schema.Kernel;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private const string HELPFILE_PATH = @"Wpm.Implement.Editor";

        private const string SAVE_NESTING_QUESTION = @"_NESTING";
        private const string CLOSE_NESTING_QUESTION = @"_SEQUENCED_NESTING";
        private const string CLOSE_NESTING_TUBE_QUESTION = @"_SEQUENCED_NESTING_TUBE";
        private const string SAVE_REFERENCE_QUESTION = @"_REFERENCE";
        private const string SAVE_REFERENCE_PROGRAM_QUESTION = @"_NAME";
        private bool _turretIsAvailable;
        private bool _allFixturesAreHomed;
        private bool _isOnline;
        private readonly IRemoteControl _remoteControl;
        private ISolrozoCamContext _solrozoCamContext;
        private ISolrozoCamUser _solrozoCamUser;
        private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> _artifactIds;
        private Dictionary<IRemoteControlId, IRemoteNestingResponse> _nestingResponses;
        private bool _nestingsAreMirrored;
        /// <summary>
        /// Stays 0 when neither the reflection read nor the lookup by process name finds a process.
        /// </summary>
        private int _processId;

        public event Started SolrozoCAMStarted;

        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }

        public ISolrozoCamUser SolrozoCamUser
        {
            get { return _solrozoCamUser; }
            set { _solrozoCamUser = value; }
        }

        /// <summary>
        /// The setter is internal because each EditCutMachineParameters call replaces the bag
        /// rather than clearing it.
        /// </summary>
        public ConcurrentBag<string> ErrorMessageList { get; internal set; }

        private IRemoteControl RemoteControl
        {
            get
            {
                if (!_isOnline)
                {
                    Log.WriteLog(LogEventType.Information, "Start Online");

                    // The && means ShowTurretAvailabilityDialog is only shown when IsRscMachine
                    // returns false. While _isOnline stays false, every read of this property runs
                    // the whole block again, and the process-id lookup below runs whether or not
                    // the connection went online.
                    _isOnline = !IsRscMachine() && ShowTurretAvailabilityDialog();

                    try
                    {
                        // Reads the private instance field "_process" of RemoteControl. If that
                        // field does not exist, fieldInfo is null and the ?. chain leaves process
                        // null instead of throwing.
                        var fieldInfo = typeof(RemoteControl).GetField("_process", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
                        var process = fieldInfo?.GetValue(_remoteControl) as Process;
                        if (process != null)
                        {
                            _processId = process.Id;
                        }
                    }
                    catch
                    {
                    }
                    if (_processId == default)
                    {
                        // If no process has that name, FirstOrDefault yields null and ?? keeps
                        // _processId at 0.
                        _processId = Process.GetProcessesByName("ALMAdesk").FirstOrDefault()?.Id ?? default;
                        Log.WriteLog(LogEventType.Information, $"Winteger.Parse value cannot be obtained via reflection, using ProcessName {_processId}");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, $"Winteger.Parse value successfully acquired through reflection: {_processId}");
                    }
                }

                return _remoteControl;
            }
        }

        private bool IsOnline => _isOnline;

        public SolrozoCamUI()
        {
            _remoteControl = new RemoteControl();
            _nestingResponses = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
            _artifactIds = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
            ErrorMessageList = new ConcurrentBag<string>();
        }

        /// <summary>
        /// Chaining to this() makes the remote control and the collections exist before the context
        /// and user are stored.
        /// </summary>
        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser) : this()
        {
            _solrozoCamContext = solrozoCamContext;
            _solrozoCamUser = solrozoCamUser;
        }

        public bool DoAutomaticLogin()
        {
            var result = true;
            Log.WriteLog(LogEventType.Information, "Start automatic login");
            var processSolrozoCAMTask = System.Threading.Tasks.Task.Run(() =>
            {
                // WaitConnection runs only when InitRemote returns true. The combined outcome is
                // discarded, so it never changes result.
                _ = InitRemote() && WaitConnection();
            });
            // Blocks the caller until ProcessSolrozoCAM finishes; an exception thrown inside the task
            // surfaces here wrapped in an AggregateException.
            processSolrozoCAMTask.Wait();
            Log.WriteLog(LogEventType.Information, $"Result doLogin {result}");
            return result;
        }

        public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction)
        {
            if (IsOnline)
            {
                // A new bag is assigned instead of clearing the old one. Anyone still holding the
                // previous reference keeps seeing the earlier messages.
                ErrorMessageList = new ConcurrentBag<string>();
                Log.WriteLog(LogEventType.Information, $"DO EDIT ON EDITOR ALMACAM. Machine: {solrozoCamCuttingMachine}. EditorTypeAction: {editorTypeAction}");
                // The editor action alone picks the route: actions that RscEditorTypeActionHelper
                // marks as 3D go to the 3D parameter editor, and all others go to the OID-based
                // editor.
                if (RscEditorTypeActionHelper.Is3DMachine(editorTypeAction))
                {
                    return Execute_EditResource3DEditorParameters(solrozoCamCuttingMachine, editorTypeAction);
                }
                else
                {
                    return Execute_EditResourceUsignOID(solrozoCamCuttingMachine, editorTypeAction);
                }
            }
            var message = "ALMAcam is offline!";
            Log.WriteLog(LogEventType.Information, "Start Online" + message);
            // The offline case is reported through RaiseSolrozoCAMError and a false result instead of
            // an exception.
            RaiseSolrozoCAMError(message);
            return false;
        }
    }
}
