/*
 * Runs operations in a remote CAM application and reports each outcome as a bool. Every operation
 * follows the same sequence. It first checks some of its inputs, then builds a constructor
 * signature from the context's remoting type and the runtime type of the user's item. It stores
 * that signature and its arguments with the base class under a resource key, invokes one named
 * remote method on the object for that key, and turns the returned object into a bool. Around the
 * invocation, event handlers for that key are registered with the base class and removed
 * afterwards. Some operations register this class's own delegates, which forward to the public
 * events; others register pairs of resource names. Several operations share a key, such as the
 * script-manager key, and each call sets that key's constructor up again rather than relying on an
 * earlier call.
 */
using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Loader;
using Sp.DorviLia.Loader;

namespace Jalvavel.DorviLia.Loader
{
    /// <summary>
    /// Bridge that drives the remote CAM application through the base class. Each operation builds
    /// a remote object with SetDorviLiaConstructor, calls one method on it with DorviLiaMethod, and
    /// reports success as a bool. Listeners attached for a call are detached again before the
    /// method returns.
    /// </summary>
    public class DorviLiaRemotingUI : DorviLiaRemotingBase
    {
        /// <summary>
        /// Raised through RaiseDorviLiaStarted, which is registered as the start callback for the
        /// login, machine-parameter and drafter calls.
        /// </summary>
        public event Jalvavel.Solrozo.Base.Interfaces.Started DorviLiaStarted;
        /// <summary>
        /// Raised through RaiseDorviLiaError, which is registered as the stop callback for the same
        /// calls that report DorviLiaStarted.
        /// </summary>
        public event Jalvavel.Solrozo.Base.Interfaces.Error DorviLiaError;
        /// <summary>
        /// Raised through RaiseDorviLiaEvent, which passes a message string on to subscribers.
        /// </summary>
        public event Jalvavel.Solrozo.Base.Interfaces.SolrozoMessageEventHandler DorviLiaEvent;

        /// <summary>
        /// Passes the wrapper path and model name unchanged to the base class; this class adds no
        /// state of its own besides the three events.
        /// </summary>
        public DorviLiaRemotingUI(string dorviLiaWrapperPath, string modelName) : base(dorviLiaWrapperPath, modelName) { }
        /// <summary>
        /// Returns false without any remote call when context or user is null. Otherwise it
        /// registers handlers, constructs the user-interface object, calls Login with no arguments,
        /// removes the handlers and converts the result.
        /// </summary>
        public bool DoLogin(SolrozoCamRemotingContext context, DorviLiaRemotingUser user)
        {
            if (context != null)
            {
                if (user != null)
                {
                    var remoting = context.RemotingContext;
                    // Registering before the constructor and the call means that start and stop
                    // notifications raised while Login runs are routed to RaiseDorviLiaStarted and
                    // RaiseDorviLiaError. The casts pick the Started and StopRemote delegate types
                    // for the method groups.
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmUserInterface, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                    // The signature's order and count must match the argument array passed to
                    // SetDorviLiaConstructor below: the context's remoting type first, then the
                    // user item's type.
                    Type[] types = new Type[2];
                    types[0] = remoting.DorviLiaType;
                    // GetType is taken from the live item, so the signature follows the item's
                    // runtime type; a null item here throws NullReferenceException.
                    types[1] = user.RemotingUser.DorviLiaItem.GetType();
                    SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmUserInterface, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                    // A null argument array means the remote Login method is invoked with no
                    // parameters.
                    var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmUserInterface, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_Login, null);
                    // Uses the same key and the same handler pair as the registration. This line
                    // runs only when DorviLiaMethod returns normally; an exception skips it.
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmUserInterface, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                    // A null result, for example from a method that returns nothing, is reported
                    // as false. Any other result must be a boxed bool, or the cast on the next
                    // line throws InvalidCastException.
                    if (result == null) result = false;
                    return (bool)result;
                }
            }
            return false;
        }

        /// <summary>
        /// Only cuttingMachine is checked: a null machine returns false with no remote call.
        /// Context and user are dereferenced directly, so callers must pass both non-null.
        /// </summary>
        public bool EditCutMachineParameters(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, DorviLiaRemotingBase.RemoteItem cuttingMachine, Jalvavel.Solrozo.Base.Enums.RscEditorTypeAction editorTypeAction)
        {
            if (cuttingMachine != null)
            {
                var remoting = context.RemotingContext;
                // Uses the editor key, and the same self-owned start and stop handlers as DoLogin,
                // so progress from the editor reaches DorviLiaStarted and DorviLiaError.
                RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRscEditor, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                Type[] types = new Type[2];
                types[0] = remoting.DorviLiaType;
                types[1] = user.RemotingUser.DorviLiaItem.GetType();
                SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRscEditor, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                // The remote method receives the machine's underlying item, not the RemoteItem
                // wrapper, followed by the editor action boxed as its enum value.
                var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRscEditor, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_EditCutMachineParameters, new object[] { cuttingMachine.DorviLiaItem, editorTypeAction });
                UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRscEditor, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                // Same conversion as in DoLogin: null becomes false.
                if (result == null) result = false;
                return (bool)result;
            }
            return false;
        }

        /// <summary>
        /// Returns false when context or part is null. User is not checked but is dereferenced when
        /// the signature is built, so it must be non-null. emfFile is passed through as given,
        /// including null or empty.
        /// </summary>
        public bool OpenDrafter(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, DorviLiaRemotingBase.RemoteItem part, string emfFile)
        {
            if (context != null)
            {
                if (part != null)
                {
                    var remoting = context.RemotingContext;
                    // The script-manager key is shared with OpenDrafterOffcut and OpenDrafterAgi.
                    // Each of them registers, constructs and unregisters on its own.
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                    Type[] types = new Type[2];
                    types[0] = remoting.DorviLiaType;
                    types[1] = user.RemotingUser.DorviLiaItem.GetType();
                    SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                    // Passes the part's underlying item and the file path, in that order, to the
                    // drafter method.
                    var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_OpenDrafter, new object[] { part.DorviLiaItem, emfFile });
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                    if (result == null) result = false;
                    return (bool)result;
                }
            }
            return false;
        }

        /// <summary>
        /// Same flow as OpenDrafter on the same script-manager key, but it calls the offcut method
        /// with a single argument, the offcut's underlying item. User must be non-null even though
        /// only context and offcut are checked.
        /// </summary>
        public bool OpenDrafterOffcut(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, DorviLiaRemotingBase.RemoteItem offcut)
        {
            if (context != null)
            {
                if (offcut != null)
                {
                    var remoting = context.RemotingContext;
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                    Type[] types = new Type[2];
                    types[0] = remoting.DorviLiaType;
                    types[1] = user.RemotingUser.DorviLiaItem.GetType();
                    SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                    // A one-element argument array: just the offcut item.
                    var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_OpenDrafterFromOffcut, new object[] { offcut.DorviLiaItem });
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                    if (result == null) result = false;
                    return (bool)result;
                }
            }
            return false;
        }

        /// <summary>
        /// Requires a non-null context, a non-null user and a non-empty agiName. For example,
        /// agiName "" or null returns false before any handler is registered or remote call is
        /// made.
        /// </summary>
        public bool OpenDrafterAgi(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, string agiName)
        {
            if (context != null)
            {
                if (user != null)
                {
                    if (!String.IsNullOrEmpty(agiName))
                    {
                        var remoting = context.RemotingContext;
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                        Type[] types = new Type[2];
                        types[0] = remoting.DorviLiaType;
                        types[1] = user.RemotingUser.DorviLiaItem.GetType();
                        SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                        // The name is followed by the constant -1, which is passed to the remote
                        // method unchanged.
                        var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_OpenDrafterFromAgiName, new object[] { agiName, -1 });
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmScriptManager, (Jalvavel.Solrozo.Base.Interfaces.Started)RaiseDorviLiaStarted, (Jalvavel.Solrozo.Base.Interfaces.StopRemote)RaiseDorviLiaError);
                        if (result == null) result = false;
                        return (bool)result;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Proceeds only with a non-null context, a non-null user and at least one part reference.
        /// For example, an empty partToProduceRefList returns false. formatToUseRefList, agiName
        /// and stockPlates are not checked and are passed through as given. cuttingMachine is
        /// dereferenced, so it must be non-null.
        /// </summary>
        public bool SendToNester(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, DorviLiaRemotingBase.RemoteItem cuttingMachine, List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates)
        {
            if (context != null)
            {
                if (user != null)
                {
                    if (partToProduceRefList != null)
                    {
                        if (partToProduceRefList.Count > 0)
                        {
                            var remoting = context.RemotingContext;
                            Type[] types = new Type[2];
                            types[0] = remoting.DorviLiaType;
                            types[1] = user.RemotingUser.DorviLiaItem.GetType();
                            // Unlike the login and drafter calls, the constructor is set before
                            // any event is registered here.
                            SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                            // Registers by pairs of resource names rather than by this class's
                            // delegates, so these notifications do not raise DorviLiaStarted or
                            // DorviLiaError. Two pairs are attached: one for the request in
                            // progress and one for its completion.
                            RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequest, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequest2);
                            RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequestFinished, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequestFinished2);
                            // Arguments are passed in a fixed order: parts, formats, name, the
                            // machine's underlying item, the stock plates, and the constant -1.
                            // This order must match the remote method's parameters.
                            var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_SendToNester, new object[] { partToProduceRefList, formatToUseRefList, agiName, cuttingMachine.DorviLiaItem, stockPlates, -1 });
                            // The handlers are removed in reverse order of registration: the
                            // finished pair first, then the in-progress pair.
                            UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequestFinished, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequestFinished2);
                            UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequest, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_DoingRequest2);
                            // Null becomes false, as in the other operations.
                            if (result == null) result = false;
                            return (bool)result;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a non-null context and user, and at least one of the two lists must be non-null
        /// and non-empty. For example, a null sequence list with an edit list of one reference
        /// proceeds and passes null for the first argument. Two empty lists return false.
        /// </summary>
        public bool SendToPathFinder(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, List<long> nestingToSequenceRefList, List<long> nestingToEditRefList)
        {
            if (context != null)
            {
                if (user != null)
                {
                    if ((nestingToSequenceRefList != null && nestingToSequenceRefList.Count > 0) || (nestingToEditRefList != null && nestingToEditRefList.Count > 0))
                    {
                        var remoting = context.RemotingContext;
                        Type[] types = new Type[2];
                        types[0] = remoting.DorviLiaType;
                        types[1] = user.RemotingUser.DorviLiaItem.GetType();
                        // As in SendToNester, the path-finding constructor is set before the three
                        // name pairs are registered.
                        SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                        // Three name pairs are attached: plain report, document report and
                        // question report. As with the other name-pair registrations, none of them
                        // reaches the public events of this class.
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument2);
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion2);
                        // Both lists are passed exactly as received, followed by the constant -1.
                        var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_SendToPathFinder, new object[] { nestingToSequenceRefList, nestingToEditRefList, -1 });
                        // Unlike SendToNester, these pairs are removed in the same order in which
                        // they were registered.
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument2);
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmPathFind, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion2);
                        // Null becomes false.
                        if (result == null) result = false;
                        return (bool)result;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks only context and user. agiName is passed through even when null or empty, unlike
        /// in OpenDrafterAgi.
        /// </summary>
        public bool SendToDocViewer(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, string agiName)
        {
            if (context != null)
            {
                if (user != null)
                {
                    var remoting = context.RemotingContext;
                    // Here the two report pairs are registered on the request-manager key before
                    // its constructor is set, the opposite order to SendToNester on the same key.
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventFinished, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventFinished2);
                    Type[] types = new Type[2];
                    types[0] = remoting.DorviLiaType;
                    types[1] = user.RemotingUser.DorviLiaItem.GetType();
                    SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                    // The remote method gets the name and the constant -1.
                    var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_SendToDocViewer, new object[] { agiName, -1 });
                    // The completion pair is removed first and the plain report pair second, the
                    // reverse of registration.
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventFinished, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventFinished2);
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmRequestManager, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                    // Null becomes false.
                    if (result == null) result = false;
                    return (bool)result;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing when context is null. It registers no handlers, so nothing reaches
        /// DorviLiaStarted or DorviLiaError during the close. Whatever the remote Close call
        /// returns is discarded.
        /// </summary>
        public void CloseRemoteControl(SolrozoCamRemotingContext context)
        {
            if (context != null)
            {
                var remoting = context.RemotingContext;
                // The constructor signature here holds only the context's remoting type; no user
                // type is added.
                Type[] types = new Type[1];
                types[0] = remoting.DorviLiaType;
                SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmCommand, types, new object[] { remoting.DorviLiaItem, null });
                // A null argument array invokes Close with no parameters.
                DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmCommand, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_Close, null);
            }
        }

        /// <summary>
        /// Returns false when context or tube is null. User is dereferenced while the signature is
        /// built, so it must be non-null. It calls the drafter method by the same method-name
        /// resource as OpenDrafter, but on the bar key.
        /// </summary>
        public bool OpenDrafterTube(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, DorviLiaRemotingBase.RemoteItem tube, string emfFile)
        {
            if (context != null)
            {
                if (tube != null)
                {
                    var remoting = context.RemotingContext;
                    // Two name pairs are attached to the bar key before the constructor is set:
                    // plain report and question report.
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmBar, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                    RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmBar, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion2);
                    Type[] types = new Type[2];
                    types[0] = remoting.DorviLiaType;
                    types[1] = user.RemotingUser.DorviLiaItem.GetType();
                    SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmBar, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                    // Passes the tube's underlying item and the file path, which may be null, in
                    // that order.
                    var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmBar, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_OpenDrafter, new object[] { tube.DorviLiaItem, emfFile });
                    // Removed in the same order as registered.
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmBar, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                    UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmBar, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion2);
                    // Null becomes false.
                    if (result == null) result = false;
                    return (bool)result;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a non-null context and user and a non-empty barGuid; an empty or null guid returns
        /// false before any remote setup. cuttingMachine is not checked but is dereferenced, so it
        /// must be non-null.
        /// </summary>
        public bool OpenNestingTube(SolrozoCamRemotingContext context, DorviLiaRemotingUser user, string barGuid, DorviLiaRemotingBase.RemoteItem cuttingMachine)
        {
            if (context != null)
            {
                if (user != null)
                {
                    if(!String.IsNullOrEmpty(barGuid))
                    {
                        var remoting = context.RemotingContext;
                        Type[] types = new Type[2];
                        types[0] = remoting.DorviLiaType;
                        types[1] = user.RemotingUser.DorviLiaItem.GetType();
                        // The constructor for this key is set first, then three name pairs are
                        // registered.
                        SetDorviLiaConstructor(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, types, new object[] { remoting.DorviLiaItem, user.RemotingUser.DorviLiaItem });
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion2);
                        RegisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument2);
                        // The guid string and the machine's underlying item are passed in that
                        // order to the nesting method.
                        var result = DorviLiaMethod(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_TrySendNestingTube, new object[] { barGuid, cuttingMachine.DorviLiaItem });
                        // Removed in the same order as registered.
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEvent2);
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventQuestion2);
                        UnregisterEvent(Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_RmSendToNester, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument, Solrozo.Base.Globalization.DorviLiaRemotingResources.DorviLiaRemoting_ReportEventDocument2);
                        // Null becomes false.
                        if (result == null) result = false;
                        return (bool)result;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copying the event field into a local first means that a subscriber removed after the
        /// null check cannot cause a NullReferenceException at the call. With no subscribers, the
        /// process id is dropped silently.
        /// </summary>
        protected void RaiseDorviLiaStarted(int processId)
        {
            var handler = DorviLiaStarted;
            if (handler == null) return;
            handler(processId);
        }
        /// <summary>
        /// Same local-copy pattern; with no subscribers, the error message is dropped.
        /// </summary>
        protected void RaiseDorviLiaError(string message)
        {
            var handler = DorviLiaError;
            if (handler == null) return;
            handler(message);
        }
        /// <summary>
        /// Same local-copy pattern for DorviLiaEvent; with no subscribers, the message is dropped.
        /// </summary>
        protected void RaiseDorviLiaEvent(string message)
        {
            var handler = DorviLiaEvent;
            if (handler == null) return;
            handler(message);
        }
    }
}
