/*
 * Wraps one remote CAM session built from a DLL path and model name: the constructor creates the
 * context eagerly, and the user, editor, part, UI and tube helpers are created lazily on first
 * access, then cached in fields. Selecting a machine stores it in CurrentMachine and drops the
 * cached editor and part helpers so the next access builds them again. Login and reconnect run
 * through the user and UI helpers, forwarding their DorviLiaError events to SolrozoCAMError only
 * while each call runs. The field checks and the smart backup each follow one sequence of base
 * helpers: set a constructor, register events, invoke a method, unregister the events, and read a
 * null result as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.DorviLia.Loader;
using Sp.DorviLia.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Loader
{
    public class SolrozoCamRemoting : SolrozoCamRemotingBase
    {
        /// <summary>
        /// Every helper and machine object is constructed with this path and _modelName, so they
        /// all target the same DLL and model.
        /// </summary>
        private readonly string _dllPath;
        private readonly string _modelName;
        /// <summary>
        /// Latches to true the first time the Context getter sees a non-null RemotingContext; after
        /// that the getter returns the field without checking again.
        /// </summary>
        private bool isContextExisting;
        private SolrozoCamRemotingContext context;
        private DorviLiaRemotingUser user;
        private SolrozoCamRemotingRscEditor rscEditor; 
        private DorviLiaRemotingRscTubeEditor rscTubeEditor;
        private DorviLiaRemotingPart part;
        private DorviLiaRemotingUI remotingUI;
        private SolrozoCamRemotingTube tube;
        
        /// <summary>
        /// Declared with new, so these hide the base class events: handlers attached through a
        /// SolrozoCamRemotingBase reference go to the base events and are not raised by the Raise
        /// methods here.
        /// </summary>
        public new event Error SolrozoCAMError;
        public new event SolrozoMessageEventHandler SolrozoCAMEvent;
        
        /// <summary>
        /// The config dictionary is passed only to the context and is not kept on this object.
        /// </summary>
        public SolrozoCamRemoting(string dllPath, Dictionary<string, string> config, string modelName = "") : base(dllPath, modelName)
        {
            "SolrozoCamRemoting - constructor".LogDebug();

            _dllPath = dllPath;
            _modelName = modelName;
            // Assigned through the internal setter so that the first read of Context already has
            // an object whose RemotingContext it can check.
            Context = new SolrozoCamRemotingContext(dllPath, config, _modelName);
        }

        #region Remoting classes

        public SolrozoCamRemotingContext Context
        {
            get
            {
                // For example, on a first read with RemotingContext null the flag stays false and
                // the next read checks again; once it is non-null the flag is set and later reads
                // skip the check.
                if (!isContextExisting)
                {
                    "SolrozoCamRemoting - SolrozoCamRemotingContext - get".LogDebug();

                    if (context.RemotingContext != null)
                    {
                        isContextExisting = true;
                        "SolrozoCamRemoting - SolrozoCamRemotingContext - get - ACContext == null".LogDebug();
                    }
                }

                return context;
            }
            // Internal so CloseContext can clear the context.
            internal set => context = value;
        }

        /// <summary>
        /// User Remoting Class
        /// </summary>
        public DorviLiaRemotingUser User => user ?? (user = new DorviLiaRemotingUser(_dllPath, _modelName));

        /// <summary>
        /// RscEditor Remoting Class
        /// </summary>
        public SolrozoCamRemotingRscEditor RscEditor => rscEditor ?? (rscEditor = new SolrozoCamRemotingRscEditor(_dllPath, _modelName));

        /// <summary>
        /// RscTubeEditor Remoting Class
        /// </summary>
        public DorviLiaRemotingRscTubeEditor RscTubeEditor => rscTubeEditor ?? (rscTubeEditor = new DorviLiaRemotingRscTubeEditor(_dllPath, _modelName));

        /// <summary>
        /// Part Remoting Class
        /// </summary>
        public DorviLiaRemotingPart Part => part ?? (part = new DorviLiaRemotingPart(_dllPath, _modelName));

        /// <summary>
        /// RemotingUI Remoting Class
        /// </summary>
        public DorviLiaRemotingUI RemotingUI => remotingUI ?? (remotingUI = new DorviLiaRemotingUI(_dllPath, _modelName));

        /// <summary>
        /// Tube Remoting Class
        /// </summary>
        public SolrozoCamRemotingTube Tube => tube ?? (tube = new SolrozoCamRemotingTube(_dllPath, _modelName));

        #endregion

        #region Remoting properties

        /// <summary>
        /// SolrozoCam cutting machine
        /// </summary>
        public RemoteItem CurrentMachine { get; set; }

        /// <summary>
        /// SolrozoCam part
        /// </summary>
        public RemoteItem CurrentPart { get; set; }

        /// <summary>
        /// Each read builds a new machine helper and queries the list again; nothing is cached, so
        /// SetCurrentMachine and SetDefaultMachine query afresh on every call.
        /// </summary>
        public List<RemoteItem> CuttingMachineList => new SolrozoCamRemotingMachine(_dllPath, _modelName).GetCuttingMachineList(Context);

        public List<RemoteItem> CuttingMachine3DList => new SolrozoCamRemotingMachine(_dllPath, _modelName).GetCuttingMachine3DList(Context);

        /// <summary>
        /// Uses a new part helper rather than the cached Part, and filters by CurrentMachine, so
        /// the result changes when the machine changes.
        /// </summary>
        public List<RemoteItem> PartList => new DorviLiaRemotingPart(_dllPath, _modelName).GetPartList(Context, CurrentMachine);

        #endregion

        #region User

        /// <summary>
        /// With testOnly the user is only looked up and the UI login is skipped; otherwise a
        /// matching current user name returns true at once, and a found user goes on to the UI
        /// login, whose result is returned.
        /// </summary>
        public bool DoLogin(string userName, bool testOnly)
        {
            $"SolrozoCamRemoting - Login: {userName}".LogDebug();
            
            // Shortcut only for real logins: asking again for the name already held, say "op1"
            // twice, returns true without attaching handlers or contacting the remote side.
            if (!testOnly && User?.UserName == userName)
            {
                return true;
            }

            // The handler is removed on each return path below, so repeated logins do not stack
            // duplicate subscriptions.
            User.DorviLiaError += RaiseSolrozoCAMError;

            if (!User.FindUser(context, userName, testOnly))
            {
                User.DorviLiaError -= RaiseSolrozoCAMError;
                return false;
            }

            if (testOnly)
            {
                User.DorviLiaError -= RaiseSolrozoCAMError;
                return true;
            }

            RemotingUI.DorviLiaError += RaiseSolrozoCAMError;
            var ret = RemotingUI.DoLogin(Context, User);
            RemotingUI.DorviLiaError -= RaiseSolrozoCAMError;
            return ret;
        }

        #endregion

        #region Context

        /// <summary>
        /// Skips the user lookup and the same-name shortcut and reruns the UI login with whatever
        /// user object is currently cached.
        /// </summary>
        public bool ForceReconnect()
        {
            "SolrozoCamRemoting - Force Login Logik".LogDebug();

            RemotingUI.DorviLiaError += RaiseSolrozoCAMError;
            var userLoginResult = RemotingUI.DoLogin(Context, User);
            RemotingUI.DorviLiaError -= RaiseSolrozoCAMError;

            return userLoginResult;
        }

        public bool Backup(string fileName, string comment, bool minimalBackup, HashSet<int> nestingBonList)
        {
            // A non-empty nesting set selects the smart backup, which ignores comment and
            // minimalBackup; a null or empty set falls through to the context backup.
            if (nestingBonList != null && nestingBonList.Count > 0)
            {
                return BackupSmartWpmDataFile(fileName, nestingBonList);
            }

            return Context.Backup(fileName, comment, minimalBackup);
        }

        /// <summary>
        /// Sets the desired cutting machine, from the CuttingMachineList property.
        /// </summary>
        /// <param name="cutMachineName">The desired cutting machine.</param>
        /// <returns>True if cutting machine can be found, otherwise false.</returns>
        public bool SetCurrentMachine(string cutMachineName)
        {
            if (string.IsNullOrEmpty(cutMachineName))
            {
                return false;
            }

            // Comparison upper-cases both sides with the invariant culture, so "laser1" matches a
            // machine named "LASER1".
            var tempCurrentMachine = CuttingMachineList.FirstOrDefault(item => item.Name.ToUpperInvariant() == cutMachineName.ToUpperInvariant());
            if (tempCurrentMachine == null)
            {
                return false;
            }

            // Choosing the machine already selected returns true and keeps the cached helpers;
            // only a different Id clears them.
            if (CurrentMachine?.Id == tempCurrentMachine?.Id)
            {
                return true;
            }

            // Cleared so the next RscEditor or Part access constructs a fresh helper for the new
            // machine.
            rscEditor = null;
            part = null;

            CurrentMachine = tempCurrentMachine;

            return true;
        }

        public bool SetCurrentMachine3D(string cutMachineName)
        {
            if (string.IsNullOrEmpty(cutMachineName))
            {
                return false;
            }

            // Same flow as SetCurrentMachine but searches the 3D list; it writes the same
            // CurrentMachine property, so a 3D choice replaces a 2D one.
            var tempCurrentMachine = CuttingMachine3DList.FirstOrDefault(item => item.Name.ToUpperInvariant() == cutMachineName.ToUpperInvariant());
            if (tempCurrentMachine == null)
            {
                return false;
            }

            if (CurrentMachine?.Id == tempCurrentMachine?.Id)
            {
                return true;
            }

            // Clears the tube editor instead of the 2D editor, since this path selects a 3D
            // machine.
            rscTubeEditor = null;
            part = null;

            CurrentMachine = tempCurrentMachine;

            return true;
        }

        /// <summary>
        /// Picks a machine only when none is set, taking the first entry of CuttingMachineList;
        /// returns whether a machine is set afterwards, so an empty list with no current machine
        /// gives false.
        /// </summary>
        public bool SetDefaultMachine()
        {
            if (CurrentMachine == null)
            {
                var tempCurrentMachine = CuttingMachineList.FirstOrDefault();
                if (tempCurrentMachine != null)
                {
                    return SetCurrentMachine(tempCurrentMachine.Name);
                }
            }

            return CurrentMachine != null;
        }

        public SolrozoCamRemotingAgi GetSolrozoCamRemotingAgi()
        {
            // Returns a new, uncached object on every call.
            return new SolrozoCamRemotingAgi(_dllPath, _modelName);
        }

        /// <summary>
        /// Runs four checks in a fixed order with progress messages between them and returns true
        /// if any check returned true; an exception is logged and the value gathered so far is
        /// returned, so later checks are skipped.
        /// </summary>
        public bool CheckCustomFields(bool fixError = true)
        {
            "CheckCustomFields".LogDebug();

            var bRet = false;

            try
            {
                RaiseSolrozoCAMEvent("Besondere Felder prüfen");

                // The non-short-circuit |= makes each check run even after an earlier one returned
                // true.
                bRet |= RegisterSolrozoCamFunction(Context, fixError);
                RaiseSolrozoCAMEvent(c.bx(37115));
                bRet |= RegisterSolrozoCamField(Context, fixError);
                RaiseSolrozoCAMEvent("Prüfung der im WPM vorhandenen Felder und Feldeinstellungen...");
                bRet |= RscEditorDefaultValues(Context, fixError);
                RaiseSolrozoCAMEvent("...Prüfung abgeschlossen.");

                bRet |= RscTubeEditorDefaultValues(Context, fixError);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SolrozoCamRemoting.CheckCustomFields", "", false);
            }

            return bRet;
        }

        public bool CheckGlobalConfiguration(bool fixError)
        {
            return Context.CheckGlobalConfiguration(fixError);
        }

        public void CloseContext()
        {
            // Uses the field rather than the property so closing does not create a UI helper that
            // was never used; the Context argument is evaluated only when the helper exists.
            remotingUI?.CloseRemoteControl(Context);

            // The context is cleared only after the getter has seen a live RemotingContext.
            if (isContextExisting)
            {
                if (context != null)
                {
                    Context = null;
                }
            }
        }

        public Dictionary<int, string> GetDatabaseList()
        {
            return Context.GetDatabaseList();
        }

        public Dictionary<int, string> GetUserList(string database)
        {
            return Context.GetUserList(database);
        }

        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            return Context.CheckWpmIniConfiguration(fixError, isSpEnv, configValues);
        }

        #endregion Context

        #region event raiser

        /// <summary>
        /// Its string-taking signature lets it be attached directly as a handler to the helpers'
        /// DorviLiaError events.
        /// </summary>
        protected void RaiseSolrozoCAMError(string message)
        {
            SolrozoCAMError?.Invoke(message);
        }

        protected void RaiseSolrozoCAMEvent(string message)
        {
            SolrozoCAMEvent?.Invoke(message);
        }

        #endregion event raiser

        #region - register almacam functions

        /// <summary>
        /// Passes a one-element type array holding the context's type plus its item to the
        /// constructor setup, registers two events for the duration of the method call, then
        /// unregisters them.
        /// </summary>
        private bool RegisterSolrozoCamFunction(SolrozoCamRemotingContext objACContext, bool fixError)
        {
            var typeParams = new Type[1];

            var registerContext = objACContext.RemotingContext;

            typeParams[0] = registerContext.SolrozoCamType;

            SetSolrozoCamConstructor(c.bx(36938), typeParams, registerContext.SolrozoCamItem);
            RegisterEvent(c.bx(36938), c.bx(36971), c.bx(37278));
            RegisterEvent(c.bx(36938), c.bx(37260), c.bx(37309));

            var retValue = SolrozoCamMethod(c.bx(36938), c.bx(37291), fixError);

            UnregisterEvent(c.bx(36938), c.bx(36971), c.bx(37278));
            UnregisterEvent(c.bx(36938), c.bx(37260), c.bx(37309));

            // A null result becomes false before the unboxing cast, which would otherwise throw on
            // null.
            if (retValue == null)
            {
                retValue = false;
            }

            return (bool)retValue;
        }

        /// <summary>
        /// Follows the same construct, register, call, unregister sequence as
        /// RegisterSolrozoCamFunction, for the field check.
        /// </summary>
        private bool RegisterSolrozoCamField(SolrozoCamRemotingContext objACContext, bool fixError)
        {
            var typeParams = new Type[1];

            var registerContext = objACContext.RemotingContext;

            typeParams[0] = registerContext.SolrozoCamType;

            SetSolrozoCamConstructor(c.bx(37359), typeParams, registerContext.SolrozoCamItem);

            // Registered before the call so events raised while it runs reach their handlers, and
            // removed right after so later calls start clean.
            RegisterEvent(c.bx(37359), c.bx(37148), c.bx(37135));

            RegisterEvent(c.bx(37359), c.bx(37181), c.bx(37166));

            var retValue = SolrozoCamMethod(c.bx(37359), c.bx(37212), fixError);

            UnregisterEvent(c.bx(37359), c.bx(37148), c.bx(37135));
            UnregisterEvent(c.bx(37359), c.bx(37181), c.bx(37166));

            if (retValue == null)
            {
                retValue = false;
            }

            return (bool)retValue;
        }

        /// <summary>
        /// Sets the default values for the Machine
        /// </summary>
        /// <returns>true or false</returns>
        private bool RscEditorDefaultValues(SolrozoCamRemotingContext objACContext, bool fixError)
        {
            var typeParams = new Type[1];

            var registerContext = objACContext.RemotingContext;

            typeParams[0] = registerContext.SolrozoCamType;

            SetSolrozoCamConstructor(c.bx(37224), typeParams, registerContext.SolrozoCamItem);

            RegisterEvent(c.bx(37224), c.bx(37506), c.bx(37557));

            RegisterEvent(c.bx(37224), c.bx(37539), c.bx(37588));

            // fixError is passed through, so the same method either only checks the defaults or
            // also corrects them.
            var retValue = SolrozoCamMethod(c.bx(37224), c.bx(37570), fixError);

            UnregisterEvent(c.bx(37224), c.bx(37506), c.bx(37557));
            UnregisterEvent(c.bx(37224), c.bx(37539), c.bx(37588));

            if (retValue == null)
            {
                retValue = false;
            }

            return (bool)retValue;
        }

        /// <summary>
        /// Sets the default values for the Machine
        /// </summary>
        /// <returns>true or false</returns>
        private bool RscTubeEditorDefaultValues(SolrozoCamRemotingContext objACContext, bool fixError)
        {
            var typeParams = new Type[1];

            var registerContext = objACContext.RemotingContext;

            typeParams[0] = registerContext.SolrozoCamType;

            SetSolrozoCamConstructor(c.bx(37616), typeParams, registerContext.SolrozoCamItem);

            RegisterEvent(c.bx(37616), c.bx(37613), c.bx(37392));

            RegisterEvent(c.bx(37616), c.bx(37390), c.bx(37439));

            // Same call shape as the other checks: the setup name and events differ, the fixError
            // argument and null-to-false rule stay the same.
            var retValue = SolrozoCamMethod(c.bx(37616), c.bx(37421), fixError);

            UnregisterEvent(c.bx(37616), c.bx(37613), c.bx(37392));
            UnregisterEvent(c.bx(37616), c.bx(37390), c.bx(37439));

            if (retValue == null)
            {
                retValue = false;
            }

            return (bool)retValue;
        }

        /// <summary>
        /// Reads the context field directly rather than the Context property, registers only one
        /// event, and passes the file name and nesting set as the method arguments.
        /// </summary>
        private bool BackupSmartWpmDataFile(string spInputFileName, HashSet<int> spNestingBonList)
        {
            var typeParams = new Type[1];

            var registerContext = context.RemotingContext;

            typeParams[0] = registerContext.SolrozoCamType;

            SetSolrozoCamConstructor(c.bx(37467), typeParams, registerContext.SolrozoCamItem);

            RegisterEvent(c.bx(37467), c.bx(37493), c.bx(37478));

            var retValue = SolrozoCamMethod(c.bx(37467), c.bx(37780), spInputFileName, spNestingBonList);

            UnregisterEvent(c.bx(37467), c.bx(37493), c.bx(37478));

            if (retValue == null)
            {
                retValue = false;
            }

            return (bool)retValue;
        }

        #endregion - register almacam functions
    }
}
