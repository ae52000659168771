using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region Private Fields

        //Remote control
        private readonly Actcut.ActcutRemoteControl.IRemoteControl gkRemoteControl;

        //Solrozo objects contexto
        private ISolrozoCamContext gkSolrozoCamContext;

        //Solrozo user
        private ISolrozoCamUser gkSolrozoCamUser;

        //Remote control id list
        private ConcurrentDictionary<Actcut.ActcutRemoteControl.IRemoteControlId, Actcut.ActcutRemoteControl.IRemoteControlId> gkRemoteControlIdList;

        //Remote nesting response dictionary
        private Dictionary<Actcut.ActcutRemoteControl.IRemoteControlId, Actcut.ActcutRemoteControl.IRemoteNestingResponse> gkListRemoteControlCompositeNestingResponse;

        //Flag for SolrozoCAM editor started
        private bool gkSolrozoCamUIStarted;

        //Flag for editor on focus
        private bool gkIsOnFocus;

        //ProcessId to use to validate is alive
        private int gkProcessIdToValideInstance;

        //Event of started remote control instance
        private Jalvavel.Solrozo.Base.Interfaces.Started gkStartedEventHandler;

        //List of error messages
        private ConcurrentBag<string> gkErrorMessageList;
        #endregion

        #region Private constants
        /// <summary>
        /// Use this string to find the registry with the SolrozoCAM server configuration parameters
        /// </summary>
        private const string gkRegistryParameterBelnovan_Cam3d = @"Wpm.Implement.Editor";

        /// <summary>
        /// Use this string to detect a nesting file
        /// </summary>
        private const string gkNestingExtension = @"_NESTING";

        /// <summary>
        /// Use this string to detect a sequenced nesting file
        /// </summary>
        private const string gkSequencedNestingExtension = @"_SEQUENCED_NESTING";

        /// <summary>
        /// Use this string to detect a sequenced tube nesting file
        /// </summary>
        private const string gkSequencedTubeNestingExtension = @"_SEQUENCED_NESTING_TUBE";

        /// <summary>
        /// Use this to detect a reference file
        /// </summary>
        private const string gkReferenceExtension = @"_REFERENCE";

        /// <summary>
        /// Use this to detect a name file
        /// </summary>
        private const string gkNameExtension = @"_NAME";
        #endregion

        #region Public Events

        /// <summary>
        /// Event to detect SolrozoCAM editor started
        /// </summary>
        public event Jalvavel.Solrozo.Base.Interfaces.Started SolrozoCAMStarted
        {
            add
            {
                Jalvavel.Solrozo.Base.Interfaces.Started started = gkStartedEventHandler;
                Jalvavel.Solrozo.Base.Interfaces.Started started2;
                do
                {
                    started2 = started;
                    // Delegate.Combine returns a new delegate, so the field is swapped in with
                    // CompareExchange and retried until no other thread has replaced it in
                    // between; this keeps concurrent subscriptions from losing each other.
                    Jalvavel.Solrozo.Base.Interfaces.Started value2 = (Jalvavel.Solrozo.Base.Interfaces.Started)Delegate.Combine(started2, value);
                    started = System.Threading.Interlocked.CompareExchange(ref gkStartedEventHandler, value2, started2);
                }
                while ((object)started != started2);
            }
            remove
            {
                Jalvavel.Solrozo.Base.Interfaces.Started started = gkStartedEventHandler;
                Jalvavel.Solrozo.Base.Interfaces.Started started2;
                do
                {
                    started2 = started;
                    // Same lock-free retry as the add accessor; removing a handler that was never
                    // added leaves the delegate unchanged and the loop ends on the first pass.
                    Jalvavel.Solrozo.Base.Interfaces.Started value2 = (Jalvavel.Solrozo.Base.Interfaces.Started)Delegate.Remove(started2, value);
                    started = System.Threading.Interlocked.CompareExchange(ref gkStartedEventHandler, value2, started2);
                }
                while ((object)started != started2);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// SolrozoCAM contexto
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return gkSolrozoCamContext; }
            set { gkSolrozoCamContext = value; }
        }

        /// <summary>
        /// SolrozoCAM user (Operator or TecSoft)
        /// </summary>
        public ISolrozoCamUser SolrozoCamUser
        {
            get { return gkSolrozoCamUser; }
            set { gkSolrozoCamUser = value; }
        }

        /// <summary>
        /// List of error messages
        /// </summary>
        public ConcurrentBag<string> ErrorMessageList
        {
            get { return gkErrorMessageList; }
            internal set { gkErrorMessageList = value; }
        }
        #endregion

        #region Private Parameter variable

        /// <summary>
        /// Remote controler Get
        /// </summary>
        private Actcut.ActcutRemoteControl.IRemoteControl gkRemoteControlAccess
        {
            get
            {
                if (!gkSolrozoCamUIStarted)
                {
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, bx.yx(36170), string.Empty, string.Empty);
                    // The start is attempted only while the flag is false; once an instance
                    // starts, later reads return the remote control without checking the process
                    // again.
                    gkSolrozoCamUIStarted = (InitializeSolutionClient() && WaitForConnect());
                    try
                    {
                        // The process handle is read from a non-public field of RemoteControl
                        // through reflection; if the field is absent or the read throws, the id
                        // stays 0 and the name lookup below is used instead.
                        var @field = typeof(Actcut.ActcutRemoteControl.RemoteControl).GetField(bx.yx(35981), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField);
                        var obj = @field?.GetValue(gkRemoteControl);

                        if (obj is System.Diagnostics.Process process)
                        {
                            gkProcessIdToValideInstance = process.Id;
                        }
                    }
                    catch { }

                    // Zero means no process id has been taken from the remote control; the first
                    // process found by name is used, and when none runs the id stays 0.
                    if (gkProcessIdToValideInstance == 0)
                    {
                        // With several processes of that name, FirstOrDefault picks whichever the
                        // system lists first, which need not be the instance started here.
                        gkProcessIdToValideInstance = System.Diagnostics.Process.GetProcessesByName(bx.yx(36073)).FirstOrDefault()?.Id ?? 0;
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(bx.yx(35870), gkProcessIdToValideInstance), string.Empty, string.Empty);
                    }
                    else
                    {
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(bx.yx(35933), gkProcessIdToValideInstance), string.Empty, string.Empty);
                    }
                }
                return gkRemoteControl;

            }
        }

        /// <summary>
        /// Flag SolrozoCAM editor started
        /// </summary>
        private bool adtgSolrozoCamUIStarted
        {
            get { return gkSolrozoCamUIStarted; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// SolrozoCamUI constructor
        /// </summary>
        public SolrozoCamUI() : base()
        {
            // Created once per wrapper and readonly, so every login and edit from this object goes
            // through the same remote control.
            gkRemoteControl = new Actcut.ActcutRemoteControl.RemoteControl();
            gkRemoteControlIdList = new ConcurrentDictionary<Actcut.ActcutRemoteControl.IRemoteControlId, Actcut.ActcutRemoteControl.IRemoteControlId>();
            gkListRemoteControlCompositeNestingResponse = new Dictionary<Actcut.ActcutRemoteControl.IRemoteControlId, Actcut.ActcutRemoteControl.IRemoteNestingResponse>();
            gkErrorMessageList = new ConcurrentBag<string>();
        }

        /// <summary>
        /// SolrozoCamUI Constructor
        /// </summary>
        /// <param name="solrozoCamContext">SolrozoCam Context</param>
        /// <param name="solrozoCamUser">SolrozoCAM user (Operator or TecSoft)</param>
        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser) : this()
        {
            // Context and user may be null here; DoAutomaticLogin reads the service path, port and
            // credentials from the context without a null check.
            gkSolrozoCamContext = solrozoCamContext;
            gkSolrozoCamUser = solrozoCamUser;
        }
        #endregion

        #region Solrozo login

        public bool DoAutomaticLogin()
        {
            // Stays true when SolrozoCockpitShow returns false, so a cockpit that is not shown is
            // reported as success.
            bool result = true;

            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, bx.yx(33699), string.Empty, string.Empty);
            // The work runs on a thread-pool task and the caller blocks on Wait, so this method is
            // synchronous for the host; an exception inside the task surfaces as an
            // AggregateException from Wait.
            System.Threading.Tasks.Task.Run(() =>
            {
                gkIsOnFocus = false;
                //SolrozoCAM
                if (SolrozoCockpitShow(gkSolrozoCamUser))
                {
                    // The getter of gkRemoteControlAccess starts the editor on first access, so
                    // adtgSolrozoCamUIStarted is read before it here; on the first call the login is
                    // skipped and the result is false until a later call finds the editor started.
                    result = (adtgSolrozoCamUIStarted && ChangeSolrozoCamUserInternal());
                }
            }).Wait();
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(bx.yx(33778), result), string.Empty, string.Empty);
            return result;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Function to request editing of machine configuration parameters in SolrozoCam
        /// </summary>
        /// <param name="solrozoCamCuttingMachine">Cutting machine object</param>
        /// <param name="editorTypeAction">Edit, new or heavy</param>
        /// <returns>True or False if has success with the operation</returns>
        public bool EditCutMachineParameters(Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine, Jalvavel.Solrozo.Base.Enums.RscEditorTypeAction editorTypeAction)
        {
            // Reads the flag without triggering a start, so editing is refused until the editor
            // was started through gkRemoteControlAccess, for example by DoAutomaticLogin.
            if (adtgSolrozoCamUIStarted)
            {
                // A fresh bag per request, so ErrorMessageList only holds errors from the current
                // edit; callers holding the previous bag keep the old messages.
                gkErrorMessageList = new ConcurrentBag<string>();
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format(bx.yx(33289), solrozoCamCuttingMachine, editorTypeAction), string.Empty, string.Empty);


                // The editor type decides between the 3D and 2D editing paths; both receive the
                // same machine and action.
                return Jalvavel.Solrozo.Base.Enums.RscEditorTypeActionHelper.Is3DMachine(editorTypeAction) ? EditCuttingMachine3DResource(solrozoCamCuttingMachine, editorTypeAction) : EditCuttingMachineResource(solrozoCamCuttingMachine, editorTypeAction);
            }
            else
            {
                string errorMessage = bx.yx(33112);

                // The error is raised to listeners and logged, and the method reports false
                // instead of throwing.
                RaiseSolrozoCAMError(errorMessage);
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, bx.yx(32812) + errorMessage, string.Empty, string.Empty);
                return false;
            }
        }
        #endregion
    }
}
