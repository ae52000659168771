/*
 * Drives an external CAM program through a remote-control connection. The private
 * SolrozoCamRemoteControl property starts and connects the program the first time it is read,
 * records the connected process id, and returns the one RemoteControl created in the constructor.
 * DoAutomaticLogin blocks the caller while it sends an app-info request and then a login request
 * through that property, so reading the property there is what starts the program.
 * EditCutMachineParameters depends on the started flag that the property sets. It replaces the
 * error bag and routes 3D editor actions and all other actions to separate edit methods.
 */
using Actcut.ActcutRemoteControl;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        public event Started SolrozoCAMStarted;

        // Constants for command parameters
        private const string ClassName = "Wpm.Implement.Editor";

        private const string RscNesting = "_NESTING";
        private const string RscSequencedNesting = "_SEQUENCED_NESTING";
        private const string RscSequencedNestingTube = "_SEQUENCED_NESTING_TUBE";
        private const string RscReference = "_REFERENCE";
        private const string RscName = "_NAME";

        private readonly IRemoteControl _RemoteControl;

        private bool _isSolrozoCamStarted = false;

        private bool _isRscReplyRunning = false;

        private bool _noLicense = false;

        private bool _noLicenseInitialized = false;

        /// <summary>
        /// Zero means no process id has been found yet; the SolrozoCamRemoteControl getter fills it
        /// either by reflection or by process name.
        /// </summary>
        private int _intProcessId;

        private ISolrozoCamContext _SolrozoCamContext;

        private ISolrozoCamUser _SolrozoCamUser;

        private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> _dicSolrozoCamAwaitedReplies;
        private Dictionary<IRemoteControlId, IRemoteNestingResponse> _dicSolrozoCamReplies;

        public ISolrozoCamContext SolrozoCamContext { get => _SolrozoCamContext; set => _SolrozoCamContext = value; }
        public ISolrozoCamUser SolrozoCamUser { get => _SolrozoCamUser; set => _SolrozoCamUser = value; }

        #region "SolrozoCam - Process"

        /// <summary>
        /// The started flag becomes true only when both Init and WaitForConnection succeed. While
        /// it is false, every read repeats the start attempt, the process-id lookup and the log
        /// lines. Either way the same _RemoteControl instance is returned, so callers get it even
        /// when the connection failed.
        /// </summary>
        private IRemoteControl SolrozoCamRemoteControl
        {
            get
            {
                if (!_isSolrozoCamStarted)
                {
                    Log.WriteLog(LogEventType.Trace, Resource.Wrapper_V411R1_SolrozoCamRemoteControlGetting, "", "");

                    _isSolrozoCamStarted = Init() && WaitForConnection();

                    try
                    {
                        // Reads a non-public instance field of RemoteControl, whose name comes
                        // from the resources, to get the Process the library holds. If the field
                        // is missing, fieldInfo? gives null. If it holds another type, the as cast
                        // gives null. Any exception is swallowed. In all three cases _intProcessId
                        // is left unchanged.
                        var fieldInfo = typeof(RemoteControl).GetField(Resource.Wrapper_V411R1_SolrozoCamRemoteControl, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);

                        var _Process = fieldInfo?.GetValue(_RemoteControl) as Process;
                        if (_Process != null)
                        {
                            _intProcessId = _Process.Id;
                        }
                    }
                    catch
                    {
                        // ignore
                    }

                    // Fallback: takes the first running process with the resource-defined name, or
                    // 0 when none is found. A nonzero id kept from an earlier attempt also skips
                    // this branch.
                    if (_intProcessId == 0)
                    {
                        _intProcessId = Process.GetProcessesByName(Resource.Wrapper_V411R1_Cutlist3Dotnet).FirstOrDefault()?.Id ?? 0;
                        Log.WriteLog(LogEventType.Trace, string.Format(Resource.Wrapper_V411R1_SolrozoCam3DRemoteControlNotImplemented, _intProcessId), "", "");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Trace, string.Format(Resource.Wrapper_V411R1_AlamCam3DRemoteControlImplemented, _intProcessId), "", "");
                    }
                }

                return _RemoteControl;
            }
        }

        private bool IsSolrozoCamStarted => _isSolrozoCamStarted;

        #endregion "SolrozoCam - Process"

        private ConcurrentBag<string> _ErrorMessageList;
        public ConcurrentBag<string> ErrorMessageList { get => _ErrorMessageList; internal set => _ErrorMessageList = value; }

        /// <summary>
        /// Creates the single RemoteControl that every request goes through, and starts the reply
        /// dictionaries and the error bag empty. The two-argument constructor chains here first, so
        /// these exist before the context and user are stored.
        /// </summary>
        public SolrozoCamUI()
        {
            _RemoteControl = new RemoteControl();
            _dicSolrozoCamAwaitedReplies = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
            _dicSolrozoCamReplies = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
            _ErrorMessageList = new ConcurrentBag<string>();
        }

        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser)
            : this()
        {
            this._SolrozoCamContext = solrozoCamContext;
            this._SolrozoCamUser = solrozoCamUser;
        }

        public bool DoAutomaticLogin()
        {
            bool result = true;
            Log.WriteLog(LogEventType.Trace, Resource.Wrapper_V411R1_SolrozoCamAutomaticLoginOnProcess, "", "");

            // The work runs on a thread-pool task, and Wait blocks the calling thread until both
            // requests finish. The result is written inside the task and read only after Wait
            // returns.
            Task.Run(async () =>
            {
                try
                {
                    RemoteControlId controlId = new RemoteControlId();
                    DataTable dt = SolrozoCamContext?.CutPart?.Routing?.RoutingDetail.Detail;

                    // With no subscriber to SolrozoCAMStarted the login is skipped and false is
                    // returned.
                    if (SolrozoCAMStarted == null)
                    {
                        result = false;
                        return;
                    }

                    var appInfoRequest = new RemoteAppInfoRequest(controlId);
                    // The first access to SolrozoCamRemoteControl can start and connect the
                    // program here, so this request may take as long as start-up.
                    appInfoRequest.Send(this.SolrozoCamRemoteControl);
                    var appInfo = appInfoRequest.Wait();

                    // Big time lapse for automatic login
                    var loginRequest = new RemoteLoginRequest(controlId, "CutApp");
                    loginRequest.Send(this.SolrozoCamRemoteControl);
                    var loginResult = loginRequest.Wait();

                    // A null reply gives false, because the lifted comparison null > 0 is false.
                    // An empty reply also gives false, and one or more entries give true.
                    result = loginResult?.Count > 0;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Trace, $"{Resource.Wrapper_V411R1_ErrorLoggingInOnProcess}{ex.Message}", "", "");
                    return;
                }
            }).Wait();

            Log.WriteLog(LogEventType.Trace, string.Format(Resource.Wrapper_V411R1_SolrozoCamAutomaticLoginResult, result), "", "");

            return result;
        }

        public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction)
        {
            // This only reads the cached flag and never triggers the running check, so editing
            // fails until SolrozoCamRemoteControl has been read once with both programs running.
            if (IsSolrozoCamStarted)
            {
                // A new bag replaces the old one on every call, so ErrorMessageList holds only
                // this call's messages. Callers still holding the previous bag see none of them.
                this._ErrorMessageList = new ConcurrentBag<string>();

                Log.WriteLog(LogEventType.Trace, $"EditCutMachineParameters machine:{solrozoCamCuttingMachine} type:{editorTypeAction}", "", "");

                // Actions the helper classes as 3D go to TryEditResource3D. Every other action
                // goes to TryEditResources, and either method's bool result is returned unchanged.
                if (RscEditorTypeActionHelper.Is3DMachine(editorTypeAction))
                {
                    return this.TryEditResource3D(solrozoCamCuttingMachine, editorTypeAction);
                }

                return this.TryEditResources(solrozoCamCuttingMachine, editorTypeAction);
            }

            // When the program is not started, the not-connected text is raised through
            // RaiseSolrozoCAMError and logged with a prefix, and false is returned without
            // replacing the error bag.
            var message = Textos.SolrozoCamNotConnected;
            RaiseSolrozoCAMError(message);

            Log.WriteLog(LogEventType.Trace, $"{Resource.Wrapper_V411R1_LogEventTypeParserSenderEditCutMachineParameters}{message}", "", "");
            return false;
        }
    }
}
