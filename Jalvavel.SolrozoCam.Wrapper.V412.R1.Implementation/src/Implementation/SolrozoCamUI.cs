/*
 * Wraps a remote-control link to an external CAM process for login and for editing cutting-machine
 * parameters. Reading the private _activeInterface property binds the link lazily and records the
 * process id of the remote program; every later call goes through the single RemoteControl
 * instance it returns. DoAutomaticLogin sends credentials and an options request, then blocks
 * while it polls for any reply. EditCutMachineParameters only reads the bound flag and never binds
 * itself, so a read of _activeInterface, such as the one DoAutomaticLogin makes, must come first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.CommonModelManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private const string RscEditorContext = "Wpm.Implement.Editor";
        private const string TaskEsaCAM = "_NESTING";
        private const string TaskSequencedNesting = "_SEQUENCED_NESTING";
        private const string TaskSequencedNestingTube = "_SEQUENCED_NESTING_TUBE";


        private const string ReferenceParamKey = "_REFERENCE";
        private const string NameParamKey = "_NAME";

        private bool _initialized;
        private bool _boundToSolrozoCam;
        private bool _boundToSolrozoCamUi;
        /// <summary>
        /// Created once in the constructor and shared by every remote call; binding does not
        /// replace it.
        /// </summary>
        private readonly IRemoteControl _remoteControl;
        private ISolrozoCamContext _solrozoCamContext;
        private ISolrozoCamUser _solrozoCamUser;
        private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> _dictionaryResponseNestingId;
        private Dictionary<IRemoteControlId, IRemoteNestingResponse> _dictionaryResponsesNesting;
        private bool killed = false;

        /// <summary>
        /// Stays 0 until _activeInterface finds the remote process; 0 means no id was found.
        /// </summary>
        private int processId;


        public event Started SolrozoCAMStarted;

        // Control variables
        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                return _solrozoCamContext;
            }

            set
            {
                _solrozoCamContext = value;
            }
        }

        public ISolrozoCamUser SolrozoCamUser
        {
            get
            {
                return _solrozoCamUser;
            }

            set
            {
                _solrozoCamUser = value;
            }
        }

        /// <summary>
        /// Replaced with an empty bag at the start of each bound EditCutMachineParameters call, so
        /// it holds only the errors of the latest edit.
        /// </summary>
        public ConcurrentBag<string> ErrorMessageList { get; internal set; }

        /// <summary>
        /// Binding is retried on each read until it succeeds, because the flag stays false after a
        /// failed attempt.
        /// </summary>
        private IRemoteControl _activeInterface
        {


            get
            {
                if (!_boundToSolrozoCamUi)
                {
                    //Se non esiste il processo ActcutRemote
                    //devo fargli partire lActcut

                    Log.WriteLog(LogEventType.Information, "_activeInterface __ Not bound to SolrozoCAM", "", "");

                    // Short-circuit: if a remote process already exists, InitializeRemoteControl
                    // is not called and the flag stays false, so the next read tries again.
                    _boundToSolrozoCamUi = !this.CheckActcutRemoteExist() && InitializeRemoteControl();

                    #region Provvisorio
                    try
                    {
                        //prima volta che invoco remotecontrol
                        //l'istanza remote control partita comunque se SolrozoCAM non è aperto e la recupero da reflection 
                        FieldInfo[] _actcutRemoteFields = typeof(RemoteControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
                        // If the field is not a Process, the as cast yields null and processId
                        // keeps its previous value.
                        Process _actcutRemoteControl = _actcutRemoteFields?[1].GetValue(this._remoteControl) as Process;
                        if (_actcutRemoteControl != null)
                        {
                            processId = _actcutRemoteControl.Id;
                        }
                    }
                    catch
                    {
                    }

                    // Falls back to the first process named ActcutRemote; with none running, the
                    // null-conditional leaves processId at 0.
                    if (processId == 0)
                    {
                        Process solrozoCam = Process.GetProcessesByName("ActcutRemote").FirstOrDefault();

                        processId = solrozoCam?.Id ?? 0;
                        Log.WriteLog(LogEventType.Information, string.Format(@"_activeInterface ___ processId SolrozoCAM {0} from Process.GetProcessesByName(ActcutRemote)", processId), "", "");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, string.Format(@"_activeInterface ___ processId SolrozoCAM {0} from FieldInfo of _remoteControl", processId), "", "");

                    }
                    #endregion
                }

                // The same RemoteControl instance is always returned, whether or not binding
                // succeeded, so callers must check IsBoundToSolrozoCamUi themselves.
                return _remoteControl;
            }

        }

        private bool IsBoundToSolrozoCamUi
        {
            get
            {
                return _boundToSolrozoCamUi;
            }
        }

        /// <summary>
        /// RemoteControl lets the program listen for asynchronous calls from SolrozoCAM.
        /// </summary>
        public SolrozoCamUI()
        {
            //Remote control permette di entrare in ascolto di chiamate asincrone da SolrozoCAM
            _remoteControl = new RemoteControl();
            ErrorMessageList = new ConcurrentBag<string>();
            _dictionaryResponseNestingId = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
            _dictionaryResponsesNesting = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
        }

        /// <summary>
        /// this() runs first, so the error bag and both dictionaries exist before the context and
        /// user are stored.
        /// </summary>
        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser) : this()
        {
            _solrozoCamContext = solrozoCamContext;
            _solrozoCamUser = solrozoCamUser;
        }

        /// <summary>
        /// Blocks the caller for up to two minutes; an exception thrown inside the task surfaces
        /// from Wait as an AggregateException rather than returning false.
        /// </summary>
        public bool DoAutomaticLogin()
        {
            // The initial true is always overwritten by the task's outcome, since Wait returns
            // only after the lambda sets result.
            bool result = true;
            Log.WriteLog(LogEventType.Information, "DoAutomaticLogin __ start", "", "");
            // Wait covers the whole async lambda, so result holds the outcome of the polling
            // below when it is read.
            Task.Run(async () =>
            {
                bool ok = false;

                // Reading _activeInterface here may trigger binding; the login is sent whether or
                // not binding succeeded. Both user fields must be set, or this line throws.
                _activeInterface.SendLogin(_solrozoCamUser.UserName, _solrozoCamUser.HashedPassword);
                _activeInterface.SendSettingChange(new OptionsRequest(OptionsNamesRequest.SolrozoCamFolder));


                //Wait for OptionsResponse
                DateTime now = DateTime.Now;
                while (DateTime.Now - now < TimeSpan.FromMinutes(2))
                {
                    // Any pending response counts as success, not only the OptionsResponse the
                    // comment above names; with none, the loop just sleeps and checks again.
                    if (_activeInterface.PendingResponses.Count == 0)
                    {
                    }
                    else
                    {
                        ok = true;
                        Log.WriteLog(LogEventType.Information, string.Format("_activeInterface.PendingResponses {0}", _activeInterface.PendingResponses.Count), "", "");
                        // Clearing drops every pending response, including any unrelated to this
                        // login.
                        _activeInterface.PendingResponses.Clear();
                        break;
                    }

                    // A 10 ms delay gives roughly 12,000 checks over the two-minute window;
                    // ConfigureAwait(false) keeps the continuation off the blocked caller's
                    // context.
                    await Task.Delay(10).ConfigureAwait(false);
                }




                if (!ok)
                {
                    Log.WriteLog(LogEventType.Debug, "Timeout on DoAutomaticLogin", "", "");
                }

                result = ok;
            }).Wait();
            Log.WriteLog(LogEventType.Information, string.Format("DoAutomaticLogin __ result {0}", result), "", "");

            return result;
        }

        #region CutMachine Parameters

        /// <summary>
        /// Returns false without contacting the remote program when unbound; otherwise the result
        /// comes from the 3D or the flat handler chosen from editorTypeAction.
        /// </summary>
        public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction)
        {
            // Reads the flag directly, so this check never starts a binding attempt.
            if (!IsBoundToSolrozoCamUi)
            {
                string message = "SolrozoCAM is not connected";
                RaiseSolrozoCAMError(message);
                Log.WriteLog(LogEventType.Information, "EditCutMachineParameters __ " + message, "", "");
                return false;
            }
            else
            {
                ErrorMessageList = new ConcurrentBag<string>();
                Log.WriteLog(LogEventType.Information, string.Format("EditCutMachineParameters __ SolrozoCamCuttingMachine machine {0} editorTypeAction {1}", solrozoCamCuttingMachine, editorTypeAction), "", "");
                // Actions the helper classes as 3D go to HandleRemoteResourceModel; all others
                // fall through to EditFlatCutMachineParameters.
                if (RscEditorTypeActionHelper.Is3DMachine(editorTypeAction))
                {
                    return this.HandleRemoteResourceModel(solrozoCamCuttingMachine, editorTypeAction);
                }
                return this.EditFlatCutMachineParameters(solrozoCamCuttingMachine, editorTypeAction);
            }
        }
        #endregion

    }
}
