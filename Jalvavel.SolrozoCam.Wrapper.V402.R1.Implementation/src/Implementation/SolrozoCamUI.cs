/*
 * Drives an external CAM program through an IRemoteControl: the SolrozoCamRemoteControl getter
 * starts and connects it on first access. Each public request then issues a remote call that
 * returns an IRemoteControlId. WaitForRemoteCompletion puts that id into remoteControlIdStack and
 * polls until a remote-control event handler removes it, or until a timeout. Handlers for nesting
 * calls first store the response in the nestings dictionary, so the caller can read the created or
 * modified nesting ids once its wait ends. The editing and sending requests reset ErrorMessageList
 * and return false while the connection is not complete, so DoAutomaticLogin has to run first.
 * SolrozoCAMStarted announces the process being waited on, and Dispose detaches the handlers and
 * closes the remote control.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    // Inside the namespace, so that it is found before 048's Jalvavel.SolrozoCam.Wrapper.Enums namespace.
    using Enums = ValvoNia.Base.Enums;
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        private const string NESTING_ENTITY_TYPE = "Wpm.Implement.Editor";
        /// <summary>
        /// NESTING_FIELD_TYPE and SEQUENCED_NESTING_FIELD_TYPE are the type arguments given to
        /// EntityManager.GetEntity and the keys compared with EntityType.Key to tell plain nestings
        /// from sequenced ones; "_TO_CUT_NESTING" is compared as a literal in the methods that
        /// restore nestings.
        /// </summary>
        private const string NESTING_FIELD_TYPE = "_NESTING";
        private const string SEQUENCED_NESTING_FIELD_TYPE = "_SEQUENCED_NESTING";

        /// <summary>
        /// Becomes true only when Init succeeded and WaitForConnectionCompleted returned; it is the
        /// readiness flag that isRemoteControlConnectionCompleted exposes and that Dispose checks
        /// before closing.
        /// </summary>
        private bool isRemoteControlInstantiated = false;
        /// <summary>
        /// Set as soon as Init has been called, whatever Init returned, so Init runs at most once
        /// per instance.
        /// </summary>
        private bool isRemoteControlInitialized = false;
        /// <summary>
        /// Set only by RemoteControl_OnConnectedStatus and polled by WaitForConnectionCompleted;
        /// Dispose also requires it before calling Close.
        /// </summary>
        private bool isRemoteControlConnected = false;
        private readonly IRemoteControl remoteControl;

        /// <summary>
        /// The SolrozoCam Context and userID
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;
        /// <summary>
        /// Its Id is written into the context's UserId before Init, and DoAutomaticLogin passes it,
        /// cast to int, to ChangeUser.
        /// </summary>
        private ISolrozoCamUser solrozoCamUser;

        /// <summary>
        /// Stack for the requested Remote Control.
        /// </summary>
        private ConcurrentDictionary<IRemoteControlId, IRemoteControlId> remoteControlIdStack;

        /// <summary>
        /// Dictionnary of nesting, to save the nestings created by SolrozoCam 4 hooks
        /// </summary>
        private Dictionary<IRemoteControlId, IRemoteNestingResponse> nestings;

        /// <summary>
        /// Read only by SendToDocViewer, which returns its negation; DoAutomaticLogin declares a
        /// local with the same name that does not touch this field.
        /// </summary>
        private bool isRefreshOnly = false;
        /// <summary>
        /// Id of the external program, looked up in the SolrozoCamRemoteControl getter;
        /// WaitForRemoteCompletion announces it through SolrozoCAMStarted when no process name is
        /// given.
        /// </summary>
        private int processId;

        /// <summary>
        /// Backing delegate for SolrozoCAMStarted. It is read once into a local before it is invoked,
        /// so a concurrent unsubscribe cannot null it between the check and the call.
        /// </summary>
        private event Started startedEvent;
        /// <summary>
        /// Custom accessors keep startedEvent consistent when handlers subscribe or unsubscribe
        /// from several threads at once, without taking a lock.
        /// </summary>
        public event Started SolrozoCAMStarted
        {
            add
            {
                Started handler = startedEvent;
                Started comparand;

                // CompareExchange writes the combined delegate only if startedEvent still equals
                // comparand, and returns the value it found. If another thread changed the field
                // in between, handler differs from comparand and the combination is redone from
                // the newer delegate.
                do
                {
                    comparand = handler;
                    handler = System.Threading.Interlocked.CompareExchange<Started>(ref this.startedEvent, (Started)System.Delegate.Combine(comparand, value), comparand);
                } while (handler != comparand);
            }
            remove
            {
                Started handler = startedEvent;
                Started comparand;

                // Same retry as in add, using Delegate.Remove; removing a handler that is not
                // subscribed yields the same delegate, so the exchange succeeds on the first pass.
                do
                {
                    comparand = handler;
                    handler = System.Threading.Interlocked.CompareExchange<Started>(ref this.startedEvent, (Started)System.Delegate.Remove(comparand, value), comparand);
                } while (handler != comparand);
            }
        }

        /// <summary>
        /// Presences  of error during requests
        /// </summary>
        public ConcurrentBag<string> ErrorMessageList { get; internal set; }

        /// <summary>
        /// Starts the program lazily: InitializeRemoteControl calls Init, and only if that returns
        /// true does WaitForConnectionCompleted block until the connected event. After a failed
        /// start the flag stays false, so each later access enters this block again, and
        /// InitializeRemoteControl then returns false without calling Init.
        /// </summary>
        private IRemoteControl SolrozoCamRemoteControl
        {
            get
            {
                if (!isRemoteControlInstantiated)
                {
                    ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, "Creation d'une instance de la RemoteControl.", "", "");

                    isRemoteControlInstantiated = InitializeRemoteControl() && WaitForConnectionCompleted();

                    // Parsing the Remote Control to retrieve the process Id of the SolrozoCam.exe
                    try
                    {
                        // Reads the non-public instance field _process of RemoteControl by
                        // reflection. GetField gives null when no such field exists, and any
                        // exception is swallowed so the name-based lookup below can still run.
                        System.Reflection.FieldInfo pi = typeof(Actcut.ActcutRemoteControl.RemoteControl).GetField("_process", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField);
                        Process p = (pi == null) ? null : pi.GetValue(remoteControl) as Process;
                        if (p != null)
                        {
                            processId = p.Id;
                        }
                    }
                    catch
                    {
                        // Do nothing.
                    }
                    // Fallback when reflection gave nothing. It takes the first running process
                    // named "SolrozoCam", or 0 when none is running. A 0 id means SolrozoCAMStarted is
                    // not raised from WaitForRemoteCompletion.
                    if (processId == 0)
                    {
                        processId = Process.GetProcessesByName("SolrozoCam").FirstOrDefault()?.Id ?? 0;
                        ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Recuperation du processId => {processId}.", "", "");
                    }
                    else
                    {
                        ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Parsing des proprietes internes de la remote control => {processId}.", "", "");
                    }
                }
                // The same instance is returned whether or not start-up succeeded; the public
                // requests check isRemoteControlConnectionCompleted before reaching this getter,
                // except DoAutomaticLogin.
                return remoteControl;
            }
        }

        /// <summary>
        /// Readiness gate for the public requests. It stays false until DoAutomaticLogin, the only
        /// public method here that reaches SolrozoCamRemoteControl without this check, has started
        /// and connected the program.
        /// </summary>
        private bool isRemoteControlConnectionCompleted
        {
            get
            {
                return isRemoteControlInstantiated;
            }
        }

        /// <summary>
        /// Creates the remote control object only; the external program is started later by the
        /// SolrozoCamRemoteControl getter.
        /// </summary>
        public SolrozoCamUI() : base()
        {
            this.remoteControl = new RemoteControl();
            // Requests still awaiting an answer, each id stored as both key and value:
            // WaitForRemoteCompletion adds the id, and the remote-control event handlers remove it
            // when the answer arrives.
            this.remoteControlIdStack = new ConcurrentDictionary<IRemoteControlId, IRemoteControlId>();
            // Responses recorded by the nesting handlers, keyed by request id; SendToNester and
            // SendToPathFinder look up and remove the entry after their wait ends.
            this.nestings = new Dictionary<IRemoteControlId, IRemoteNestingResponse>();
            // The editing and sending requests replace this with a fresh bag before they start, so
            // it holds the lines of the current request, including start-up errors when the start
            // runs during it.
            this.ErrorMessageList = new ConcurrentBag<string>();
        }

        /// <summary>
        /// solrozoCamContext and solrozoCamUser must be set before the first request.
        /// InitializeRemoteControl dereferences both.
        /// </summary>
        public SolrozoCamUI(ISolrozoCamContext solrozoCamContext, ISolrozoCamUser solrozoCamUser) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
            this.solrozoCamUser = solrozoCamUser;
        }

        public ISolrozoCamContext SolrozoCamContext { get => solrozoCamContext; set => solrozoCamContext = value; }

        public ISolrozoCamUser SolrozoCamUser { get => solrozoCamUser; set => solrozoCamUser = value; }

        /// <summary>
        /// Connexion automatique
        /// </summary>
        /// <returns></returns>
        public bool DoAutomaticLogin()
        {
            // result starts true and is only lowered by the waits below; when ChangeUser reports
            // errors, the wait is skipped and the method still returns true.
            bool result = true;
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, "Lancement de la connexion automatique.", "", "");

            // The work runs on a pool thread that the caller blocks on with Wait, so result is
            // read only after the task has finished; exceptions from start-up or ChangeUser
            // surface at Wait inside an AggregateException.
            Task tempTask = Task.Run(() =>
            {
                IRemoteControlId idNest;
                IErrorMessageList errorMessageList;

                // The first access to SolrozoCamRemoteControl here starts and connects the
                // program, which can block without limit in WaitForConnectionCompleted before
                // ChangeUser is sent.
                idNest = SolrozoCamRemoteControl.ChangeUser((int)solrozoCamUser.Id, out errorMessageList);
                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant demandé => {idNest}", "", "");

                // A local distinct from the field of the same name; it only decides whether the
                // wait is skipped after ChangeUser returned errors.
                bool isRefreshOnly = false;

                if (errorMessageList != null && errorMessageList.Count > 0)
                {
                    string messageError = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));

                    Log.WriteLog(Enums.LogEventType.INFO, messageError, "", "");
                    RaiseSolrozoCAMError(messageError);
                    isRefreshOnly = true;
                }

                if (!isRefreshOnly)
                {
                    // WaitForRemoteCompletion compares this value with elapsed milliseconds, so
                    // 30000 ends the first wait after 30 s; the message below divides by 1000 and
                    // shows 30.
                    int seconds = 30000;

                    result = this.WaitForRemoteCompletion(idNest, errorMessageList, seconds);

                    // No response come from SolrozoCam for the requested Action.
                    if (!result)
                    {
                        var message = string.Concat($"Time out après {seconds / 1000} secondes.", Environment.NewLine, "Poursuite de la connexion.");
                        RaiseSolrozoCAMError(message);

                        // If the remote control id is still in the stack, there is probably an exclusive window.
                        IRemoteControlId existIdNest;
                        // The id is still in the stack only when OnChangeUserStatus has not
                        // removed it, meaning no answer came. An answer arriving between the
                        // timeout and this check skips the second wait and leaves result false.
                        if (remoteControlIdStack.TryGetValue(idNest, out existIdNest))
                        {
                            // Second wait of 300000 ms, 5 minutes; the TryAdd inside
                            // WaitForRemoteCompletion finds the id already present and changes
                            // nothing.
                            seconds = 300000;
                            result = this.WaitForRemoteCompletion(idNest, errorMessageList, seconds);
                            if (!result)
                            {
                                message = string.Concat("Une fenêtre exclusive d'SolrozoCam est bloquante.", Environment.NewLine, "Merci de la fermer pour que Solrozo puisse continuer avec SolrozoCam.");
                                RaiseSolrozoCAMError(message);
                            }
                        }
                    }
                }
            });
            tempTask.Wait();

            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de la connexion automatique => {result}", "", "");
            return result;
        }


        /// <summary>
        /// Lance la boîte d'édition des paramètres d'une machine
        /// </summary>
        /// <param name="solrozoCamCuttingMachine"></param>
        /// <param name="editorTypeAction"></param>
        /// <returns>
        /// True si les modifications des paramètres de la machine sont validées. False sinon.
        /// </returns>
        public bool EditCutMachineParameters(SolrozoCamCuttingMachine solrozoCamCuttingMachine, RscEditorTypeAction editorTypeAction)
        {
            // Opens the machine editor in the external program and blocks with no time limit until
            // it answers. The value returned is the wait result: true once the handler removed the
            // request id, whatever the response status, and false when the request came back with
            // a null id.
            bool acceptModifications = false;
            if (!isRemoteControlConnectionCompleted)
            {
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer l'édition depuis l'outil.\n Raison => {errorMessage}", "", "");
                return false;
            }
            // Drops lines from earlier requests; the wait and the event handler add the lines for
            // this request.
            ErrorMessageList = new ConcurrentBag<string>();
            Log.WriteLog(Enums.LogEventType.DEBUG, $"Edition des paramètres de la machine => {solrozoCamCuttingMachine} : {editorTypeAction}", "", "");

            // Loads the machine by solrozoCamCuttingMachine.Id through the machine manager and
            // takes its MachineEntity, which both editor calls receive.
            IEntity machine = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(solrozoCamContext).GetCutMachine(solrozoCamCuttingMachine.Id)).MachineEntity;
            IRemoteControlId idResource;
            IErrorMessageList errorMessageList = null;
            string resourceRef;
            // Only RscEditorTypeAction.EditResource goes to EditResource; every other action value
            // goes to EditResourceParameter, which is answered through a different event handler.
            if (editorTypeAction == RscEditorTypeAction.EditResource)
            {
                resourceRef = null;
                idResource = SolrozoCamRemoteControl.EditResource(machine, ref errorMessageList);
            }
            else
            {
                // This string is handed to WaitForRemoteCompletion as a process name. A running
                // process with that name is announced through SolrozoCAMStarted; for Create no
                // process name is used and the stored processId is announced instead.
                resourceRef = "NewMachinesPath";
                idResource = SolrozoCamRemoteControl.EditResourceParameter(machine, ref errorMessageList);
            }
            Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande d'edition des paramètres de la resource => {idResource}", "", "");

            // Timeout 0 means no limit, so this returns only after the handler removes idResource,
            // or at once with false when idResource is null.
            acceptModifications = WaitForRemoteCompletion(idResource, errorMessageList, 0, resourceRef);
            Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'edition des parametres des resources => {acceptModifications}", "", "");

            return acceptModifications;
        }

        /// <summary>
        /// Ouvre l'outil d'édition d'une pièce et regénère son aperçu si les modifications ont été validées.
        /// </summary>
        /// <param name="solrozoPart">Entity of work cut job</param>
        /// <param name="emfFile">file of the preview</param>
        /// <returns></returns>
        public bool OpenDrafterPart(InterfaceSolrozoCam.IEntity solrozoPart, string emfFile)
        {
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Ouverture de l'outil depuis le cutjob => {solrozoPart}", "", "");
            bool result = true;
            if (!isRemoteControlConnectionCompleted)
            {
                result = false;
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer l'édition sur le cutjob.\n Raison => {errorMessage}", "", "");
                return result;
            }
            ErrorMessageList = new ConcurrentBag<string>();

            // A null part requests nothing, and the method returns the initial true.
            if (solrozoPart != null)
            {
                // The State field is read before editing and compared afterwards. The call then
                // reads the field from solrozoPart again, so the comparison relies on the entity
                // reflecting the change after the edit.
                var state = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt(SolrozoCamConstants.FieldId.State.ToString());
                IErrorMessageList errorMessageList = null;
                IRemoteControlId idEntity = SolrozoCamRemoteControl.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out errorMessageList);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande d'edition du cutjob => {idEntity}", "", "");

                // No time limit; returns when OnEditMachinablePartStatus removes idEntity, or
                // false at once when the request gave a null id.
                result = WaitForRemoteCompletion(idEntity, errorMessageList);

                // A changed state means that the modifications have been accepted, the preview has to be generated again.
                if (result && state != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt(SolrozoCamConstants.FieldId.State.ToString()))
                {
                    // Refresh part entity from DB.
                    var part = new SolrozoCamPartManager(solrozoCamContext, (SolrozoCamCuttingMachine)null);
                    // The part manager is built without a cutting machine; the preview is exported
                    // to emfFile, and the export's success becomes the result.
                    var entity = new ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoPart));
                    result = part.PartExportPreview(entity, emfFile);
                }
                else
                {
                    // Reached when the wait failed or the State value did not change, so an edit
                    // closed without changes also returns false.
                    result = false;
                }
            }
            Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'edition du cutjob => {result}", "", "");
            return result;
        }

        /// <summary>
        /// Ouvre l'outil d'édition pour une chute
        /// </summary>
        /// <param name="solrozoOffcut"></param>
        /// <returns></returns>
        public bool OpenDrafterOffcut(InterfaceSolrozoCam.IEntity solrozoOffcut)
        {
            Log.WriteLog(Enums.LogEventType.DEBUG, $"Ouverture de l'outil édition d'une chute => {solrozoOffcut}", "", "");
            bool result = true;
            if (!isRemoteControlConnectionCompleted)
            {
                result = false;
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer l'édition sur une chute.\n Raison => {errorMessage}", "", "");
                return result;
            }
            ErrorMessageList = new ConcurrentBag<string>();

            // As in OpenDrafterPart, a null offcut requests nothing and returns the initial true.
            if (solrozoOffcut != null)
            {
                IErrorMessageList errorMessageList = null;
                IRemoteControlId idNest = SolrozoCamRemoteControl.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out errorMessageList);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande d'edition du cutjob => {idNest}", "", "");

                // Waits with no limit for OnEditOffcutStatus to remove idNest.
                result = WaitForRemoteCompletion(idNest, errorMessageList);
                if (result)
                {
                    // After the editor answers, the offcut's file and preview are exported; a null
                    // or empty string from ExportOffcutDprAndPreview counts as failure.
                    result = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));
                }
            }
            Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'edition d'une chute => {result}", "", "");

            return result;
        }

        /// <summary>
        /// Ouvre l'outil d'édition des outillages pour chaque nesting de l'agi
        /// et regénère l'aperçu des nestings modifiés.
        /// </summary>
        /// <param name="agiName">Name of the agi</param>
        /// <param name="waitForExit"></param>
        /// <returns></returns>
        public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
        {
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Ouverture de l'outil depuis l'agi => {agiName}", "", "");
            bool result = true;
            if (!isRemoteControlConnectionCompleted)
            {
                result = false;
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer l'édition depuis l'agi.\n Raison => {errorMessage}", "", "");
                return result;
            }
            ErrorMessageList = new ConcurrentBag<string>();

            // A null or empty agiName, or an agi with no nestings, requests nothing and returns
            // true.
            if (!string.IsNullOrEmpty(agiName))
            {
                var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                var nestingList = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));

                if (nestingList != null && nestingList.Count() > 0)
                {
                    var nestingRefIds = new List<int>();
                    IErrorMessageList errorMessageList = null;
                    // Nestings are edited one after another, each wait without a limit. Because
                    // result is combined with &=, one failure keeps it false. With three nestings
                    // where the second request returns a null id, the first is kept for export,
                    // while the second and third are still opened but not added to nestingRefIds.
                    foreach (var nesting in nestingList)
                    {
                        IRemoteControlId idNest = SolrozoCamRemoteControl.EditToolingNesting(nesting, out errorMessageList);
                        ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande d'edition des outillages => {idNest}", "", "");
                        result &= WaitForRemoteCompletion(idNest, errorMessageList);
                        if (result)
                        {
                            nestingRefIds.Add(nesting.Id32);
                        }
                    }
                    if (nestingRefIds.Count > 0)
                    {
                        // Previews are regenerated only for the nestings whose edit succeeded
                        // before any failure, identified by their Id32 values.
                        nestingManager.ExportPreviewNestingList(nestingRefIds);
                    }
                }
            }

            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'edition des parametres des resources => {result}", "", "");

            return result;
        }

        /// <summary>
        /// Envoie les pièces de l'agi au nesting : restaure et édite les nestings existants,
        /// sinon crée un nouveau nesting avec les tôles du stock.
        /// </summary>
        public bool SendToNester(List<long> partToProduceRefList, List<long> formatToUseRefList, string agiName, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates, long waitForExit = 0)
        {
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Envoi au nesting depuis l'agi => {agiName}.", "", "");
            // result starts false; the outcome comes from the final wait and from the nesting
            // lookup after it.
            bool result = false;
            if (!isRemoteControlConnectionCompleted)
            {
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer le nesting.\n Raison => {errorMessage}", "", "");
                return result;
            }
            ErrorMessageList = new ConcurrentBag<string>();

            // A null or empty part list requests nothing and returns false.
            if (partToProduceRefList != null && partToProduceRefList.Count > 0)
            {
                var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                IRemoteControlId idNest = null;
                IErrorMessageList errorMessageList = null;
                var nestingList = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));

                // Existing nestings of the agi are restored to an editable form and then edited;
                // when the agi has none, a new nesting is created from the stock plates instead.
                if (nestingList != null && nestingList.Count() > 0)
                {
                    IActcutWorkshopManager workshopManager = null;

                    // Nestings to cut are restored before being edited again.
                    var toCutNestings = nestingList?.Where(nesting => nesting.EntityType.Key == "_TO_CUT_NESTING");
                    // _TO_CUT_NESTING entries are restored by their DefaultValue. The workshop
                    // manager is created on first need and shared with the sequenced restore
                    // below.
                    if (toCutNestings.Count() > 0)
                    {
                        if (workshopManager == null)
                        {
                            workshopManager = ActcutWorkshopManager.Create();
                        }
                        foreach (var nesting in toCutNestings)
                        {
                            nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessageList);
                            if (errorMessageList != null && errorMessageList.Count > 0)
                            {
                                string messageError = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                RaiseSolrozoCAMError(messageError);
                            }
                        }
                        // Stock plates are written for the agi only in this branch, after the
                        // to-cut restore and before the list is read again.
                        if (stockPlates != null && stockPlates.Count > 0)
                        {
                            new SolrozoCamStockManager(solrozoCamContext).SetStockPlates(stockPlates, agiName, false);
                        }
                        // The list is read again so that the type filters below see the entities
                        // as they are after the restore.
                        nestingList = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                    }

                    // Sequenced nestings are restored as well.
                    var sequencedNestings = nestingList?.Where(nesting => nesting.EntityType.Key == SEQUENCED_NESTING_FIELD_TYPE);
                    if (sequencedNestings.Count() > 0)
                    {
                        if (workshopManager == null)
                        {
                            workshopManager = ActcutWorkshopManager.Create();
                        }
                        foreach (var nesting in sequencedNestings)
                        {
                            // Sequenced nestings are restored by the value of their _REFERENCE
                            // field, not by DefaultValue.
                            nestingManager.RestoreSequencedNesting(nesting.GetFieldValueAsString("_REFERENCE"), workshopManager, ref errorMessageList);
                            if (errorMessageList != null && errorMessageList.Count > 0)
                            {
                                string messageError = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                RaiseSolrozoCAMError(messageError);
                            }
                        }
                        nestingList = SolrozoCamHelper.ToEntityEnumerable(nestingManager.GetNestingEntities(agiName));
                    }

                    // Only entities whose type key is _NESTING are sent for editing; if none are
                    // left, idNest stays null and the wait below returns false.
                    var nestingsToEdit = nestingList?.Where(nesting => nesting.EntityType.Key == NESTING_FIELD_TYPE);
                    if (nestingsToEdit.Count() > 0)
                    {
                        // The flag returned here is replaced by the wait below; what carries on is
                        // idNest, set when EditNesting returns. formatToUseRefList is passed in as
                        // the stock reference list.
                        result = SendRemoteNestingWithErrorHandling(partToProduceRefList, formatToUseRefList, solrozoCamCuttingMachine, nestingsToEdit, ref idNest, ref errorMessageList);
                        if (errorMessageList != null && errorMessageList.Count > 0)
                        {
                            string messageError = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                            RaiseSolrozoCAMError(messageError);
                        }
                    }
                }
                else
                {
                    // Creation data is null when a plate, machine, part or material lookup yields
                    // nothing; idNest then stays null and the method ends with false.
                    var createNestingParameters = GetRemoteCreateNestingData(partToProduceRefList, agiName, solrozoCamCuttingMachine, stockPlates);
                    if (createNestingParameters != null)
                    {
                        try
                        {
                            // A WpmTaskException from CreateNesting is logged and leaves idNest
                            // null; exceptions of other types propagate to the caller.
                            idNest = SolrozoCamRemoteControl.CreateNesting(createNestingParameters, ref errorMessageList);
                        }
                        catch (WpmTaskException exception)
                        {
                            Log.WriteLog(exception, "Erreur lors de la creation du nesting.", "", false);
                        }
                    }
                }

                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande de nesting => {idNest}", "", "");
                // No time limit; ends when OnCreateNestingEvent or OnEditNestingEvent removes
                // idNest. Those handlers fill nestings before removing the id, so the lookup below
                // already sees the response.
                result = WaitForRemoteCompletion(idNest, errorMessageList);
                if (result)
                {
                    IRemoteNestingResponse remoteNestingResponse;
                    // A successful wait with no dictionary entry gives false. A found entry is
                    // removed after use, so nestings does not keep answered requests.
                    if (idNest != null && nestings.TryGetValue(idNest, out remoteNestingResponse))
                    {
                        if (remoteNestingResponse != null && remoteNestingResponse.CreatedNestingIdList?.Count() > 0)
                        {
                            // Created nestings are renamed after the agi, and modified ones get
                            // their previews regenerated; a null entry skips both steps.
                            nestingManager.RenameNestingList(remoteNestingResponse.CreatedNestingIdList, agiName);
                        }
                        if (remoteNestingResponse != null && remoteNestingResponse.ModifiedNestingIdList?.Count() > 0)
                        {
                            nestingManager.ExportPreviewNestingList(remoteNestingResponse.ModifiedNestingIdList);
                        }
                        nestings.Remove(idNest);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'envoi au nesting => {result}", "", "");
            return result;
        }

        /// <summary>
        /// Séquence et édite les nestings, puis exporte leurs documents.
        /// </summary>
        public bool SendToPathFinder(List<long> nestingToSequenceList, List<long> nestingToEditList, long waitForExit = 0)
        {
            bool result = true;
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Envoi au sequencement => {nestingToSequenceList.Count} nesting(s) à séquencer, {nestingToEditList.Count} nesting(s) à éditer", "", "");
            if (!isRemoteControlConnectionCompleted)
            {
                result = false;
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer le sequencement.\n Raison => {errorMessage}", "", "");
                return result;
            }
            ErrorMessageList = new ConcurrentBag<string>();

            // Nothing is requested when both lists are null or empty; result then stays true and
            // no documents are exported.
            if ((nestingToSequenceList != null && nestingToSequenceList.Count > 0) || (nestingToEditList != null && nestingToEditList.Count > 0))
            {
                var nestingToExport = new List<long>();
                if (nestingToSequenceList != null)
                {
                    foreach (long refNesting in nestingToSequenceList)
                    {
                        // Each reference is loaded as a _NESTING entity from the context's entity
                        // manager, and references that load as null are skipped.
                        IEntity nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, NESTING_FIELD_TYPE);
                        if (nesting != null)
                        {
                            // Each request runs on a pool thread that is waited for at once, so
                            // nestings are handled strictly one after another; result and
                            // nestingToExport are shared with the lambda.
                            Task.Run(() =>
                            {
                                IErrorMessageList errorMessageList;
                                IRemoteControlId idNest = SolrozoCamRemoteControl.SequenceNesting(nesting, out errorMessageList);
                                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande de sequencement => {idNest}", "", "");
                                // Because result is combined with &=, the remaining nestings are
                                // still sequenced after a first failure, but none of them is added
                                // to nestingToExport.
                                result &= WaitForRemoteCompletion(idNest, errorMessageList);
                                if (result)
                                {
                                    nestingToExport.Add(refNesting);
                                    IRemoteNestingResponse remoteNestingResponse;
                                    // OnEditSequencedNestingEvent records a null marker under the
                                    // id for SUCCESS and ERROR before removing the id, so only the
                                    // key's presence is tested here. The marker is removed so that
                                    // it is not left in nestings.
                                    if (!nestings.TryGetValue(idNest, out remoteNestingResponse))
                                    {
                                        result = false;
                                    }
                                    else
                                    {
                                        nestings.Remove(idNest);
                                    }
                                }
                            }).Wait();
                        }
                    }
                }

                var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
                // Same pattern for the nestings to edit. A _TO_CUT_NESTING is first restored and
                // then reloaded by the same reference as a _SEQUENCED_NESTING entity; if that
                // reload gives null, the nesting is skipped.
                foreach (long refNesting in nestingToEditList)
                {
                    IEntity nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, NESTING_FIELD_TYPE);
                    if (nesting != null)
                    {
                        Task.Run(() =>
                        {
                            IErrorMessageList errorMessageList = null;
                            if (nesting.EntityType.Key == "_TO_CUT_NESTING")
                            {
                                // A new workshop manager is created for each to-cut nesting that
                                // is restored.
                                IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
                                nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessageList);
                                if (errorMessageList != null && errorMessageList.Count > 0)
                                {
                                    string messageError = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(messageError);
                                }
                                nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, SEQUENCED_NESTING_FIELD_TYPE);
                            }

                            if (nesting != null)
                            {
                                IRemoteControlId idNest = SolrozoCamRemoteControl.EditSequencedNesting(nesting, ref errorMessageList);
                                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Identifiant de demande d'edition du nesting sequencé => {idNest}", "", "");
                                result &= WaitForRemoteCompletion(idNest, errorMessageList);
                                if (result)
                                {
                                    nestingToExport.Add(refNesting);
                                    IRemoteNestingResponse remoteNestingResponse;
                                    if (!nestings.TryGetValue(idNest, out remoteNestingResponse))
                                    {
                                        result = false;
                                    }
                                    else
                                    {
                                        nestings.Remove(idNest);
                                    }
                                }
                            }
                        }).Wait();
                    }
                }

                // RaiseSolrozoMessageEvent is attached only around the export call, so it forwards
                // the messages raised by ExportDocumentList and no later ones from this manager.
                nestingManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                // Exports documents for each nesting that succeeded before the first failure, the
                // sequenced ones first and then the edited ones.
                nestingManager.ExportDocumentList(nestingToExport);
                nestingManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
            }

            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat du sequencement => {result}", "", "");
            return result;
        }

        /// <summary>
        /// Restaure les nestings à découper de l'agi et les envoie à l'atelier.
        /// </summary>
        public bool SendToDocViewer(string agiName, long waitForExit = 0)
        {
            bool result;
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Envoi vers le DocViewer depuis l'agi => {agiName}.", "", "");
            if (!isRemoteControlConnectionCompleted)
            {
                result = false;
                string errorMessage = SolrozoCamConstants.SolrozoCam.NotStarted;
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(Enums.LogEventType.DEBUG, $"Solrozo ne peut pas se connecter à SolrozoCam pour lancer le DocViewer.\n Raison => {errorMessage}", "", "");
                return result;
            }
            ErrorMessageList = new ConcurrentBag<string>();

            var nestingManager = new SolrozoCamNestingManager(solrozoCamContext);
            // Only nestings at the Sequenced stage of the agi are looked at; of these, entities of
            // type _TO_CUT_NESTING are restored one at a time before the send.
            List<long> nestingRefList = nestingManager.FindNestingRefList(agiName, SolrozoConstants.PlateNesting.NestingStage.Sequenced);
            if (nestingRefList != null && nestingRefList.Count > 0)
            {
                foreach (long refNesting in nestingRefList)
                {
                    IEntity nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(refNesting, NESTING_FIELD_TYPE);
                    if (nesting != null)
                    {
                        Task.Run(() =>
                        {
                            IErrorMessageList errorMessageList = null;
                            if (nesting.EntityType.Key == "_TO_CUT_NESTING")
                            {
                                IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
                                nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessageList);
                                if (errorMessageList != null && errorMessageList.Count > 0)
                                {
                                    string messageError = string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message));
                                    RaiseSolrozoCAMError(messageError);
                                }
                            }
                        }).Wait();
                    }
                }
            }

            var cancellationTokenSource = new CancellationTokenSource();
            // If a process named DocViewer is already running, its id is announced through
            // SolrozoCAMStarted before the send starts.
            int docViewerProcessId = Process.GetProcessesByName("DocViewer").FirstOrDefault()?.Id ?? 0;
            if (docViewerProcessId != 0)
            {
                RaiseSolrozoCAMStarted(docViewerProcessId);
            }

            nestingManager.DocViewerCompleted += RaiseSolrozoMessageEvent;
            // RaiseSolrozoMessageEvent receives DocViewerCompleted only while SendToWorkShop runs.
            nestingManager.SendToWorkShop(agiName, cancellationTokenSource.Token);
            nestingManager.DocViewerCompleted -= RaiseSolrozoMessageEvent;
            // The result does not depend on the calls above; it is the negation of the
            // isRefreshOnly field.
            result = !isRefreshOnly;
            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'envoi vers le DocViewer => {result}", "", "");

            return result;
        }

        public bool OpenDrafterTube(InterfaceSolrozoCam.IEntity solrozoTube, string emfFile)
        {
            throw new NotSupportedException("L'édition des tubes n'est pas supportée par cette version d'SolrozoCam.");
        }

        public bool OpenNestingTube(string barGuid, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            throw new NotSupportedException("Le nesting des tubes n'est pas supporté par cette version d'SolrozoCam.");
        }

        /// <summary>
        /// Initialise la RemoteControl avec le contexte, l'unité et la langue.
        /// </summary>
        private bool InitializeRemoteControl()
        {
            // Builds the command-line parameters, puts the user id in the context, and calls Init
            // at most once. Returns true only for a successful first Init, and false on a later
            // call, a failed Init or an exception.
            SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
            string errorMessage = null;

            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, "Initialisation de la RemoteControl.", "", "");
            IRemoteControlParamList paramList = new RemoteControlParamList();
            // Only Enums.Unite.Inch gives INCH; every other unit value gives MM.
            string unit = Param.Unite == Enums.Unite.Inch ? "INCH" : "MM";
            paramList.AddParam(new RemoteControlParam("CommandLine", "Unit", unit));
            // The language code comes from GetLangueForSolrozoCam; a language it does not list
            // falls back to us-UK.
            paramList.AddParam(new RemoteControlParam("CommandLine", "Language", GetLangueForSolrozoCam(Variables.Langue)));

            bool isInitialized = false;
            try
            {
                // The context's user id is set before Init, so the program starts for solrozoCamUser.
                SolrozoCamHelper.ToContext(solrozoCamContext.Context).UserId = solrozoCamUser.Id;
                if (!isRemoteControlInitialized)
                {
                    isInitialized = remoteControl.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamUtil.SolrozoCamBinPath, paramList, ref errorMessage);
                    // Set whatever Init returned, so a failed Init is not retried on the next
                    // getter access.
                    isRemoteControlInitialized = true;
                    if (!isInitialized)
                    {
                        ErrorMessageList.Add(errorMessage);
                        ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Echec de l'initialisation de la RemoteControl => {errorMessage}", "", "");
                    }
                    else
                    {
                        // Handlers are attached only after a successful Init; among them, the
                        // connected handler is what lets WaitForConnectionCompleted return.
                        AddRemoteControlEvents();
                    }
                }
            }
            catch (Exception exception)
            {
                ValvoNia.Base.Log.WriteLog(exception, "Erreur lors de l'initialisation de la RemoteControl.", "", false);
                // A MissingMethodException is reported to the user as a version mismatch; any
                // other exception is only logged, and false is returned.
                if (exception is MissingMethodException)
                {
                    string message = "La version d'SolrozoCam installée n'est pas compatible.";
                    RaiseSolrozoCAMError(message);
                    isInitialized = false;
                }
            }

            ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Resultat de l'initialisation de la RemoteControl => {isInitialized}", "", "");
            return isInitialized;
        }

        /// <summary>
        /// Connects the remote-control events to the handlers below. OnSequenceNestingEvent and
        /// OnEditSequencedNestingEvent share one handler, so both sequencing and editing of
        /// sequenced nestings record a marker in nestings.
        /// </summary>
        private void AddRemoteControlEvents()
        {
            if (remoteControl == null)
            {
                return;
            }

            remoteControl.OnConnectedStatusEvent += RemoteControl_OnConnectedStatus;
            remoteControl.OnCreateNestingEvent += OnCreateNestingEvent;
            remoteControl.OnEditResourceParameterEvent += OnEditResourceParameterStatus;
            remoteControl.OnEditNestingEvent += OnEditNestingEvent;
            remoteControl.OnEditMachinablePartEvent += OnEditMachinablePartStatus;
            remoteControl.OnEditResourceEvent += OnEditResourceStatus;
            remoteControl.OnEditOffcutEvent += OnEditOffcutStatus;
            remoteControl.OnEditToolingNestingEvent += OnEditToolingNestingStatus;
            remoteControl.OnEditSequencedNestingEvent += OnEditSequencedNestingEvent;
            remoteControl.OnSequenceNestingEvent += OnEditSequencedNestingEvent;
            remoteControl.OnChangeUserEvent += OnChangeUserStatus;
        }

        /// <summary>
        /// Detaches handlers from the remote control; Dispose calls it before Close.
        /// </summary>
        private void RemoveRemoteControlEvents()
        {
            if (remoteControl == null)
            {
                return;
            }

            remoteControl.OnConnectedStatusEvent -= RemoteControl_OnConnectedStatus;
            remoteControl.OnEditSequencedNestingEvent -= OnEditSequencedNestingEvent;
            remoteControl.OnEditResourceEvent -= OnEditResourceStatus;
            remoteControl.OnChangeUserEvent -= OnChangeUserStatus;
            remoteControl.OnEditResourceParameterEvent -= OnEditResourceParameterStatus;
            remoteControl.OnCreateNestingEvent -= OnCreateNestingEvent;
            remoteControl.OnEditOffcutEvent -= OnEditOffcutStatus;
            remoteControl.OnEditMachinablePartEvent -= OnEditMachinablePartStatus;
            remoteControl.OnSequenceNestingEvent -= OnEditSequencedNestingEvent;
            remoteControl.OnEditNestingEvent -= OnEditNestingEvent;
        }

        /// <summary>
        /// Appel en boucle pour attendre que la RemoteControl soit connectée.
        /// </summary>
        /// <returns>True quand la RemoteControl est connectée.</returns>
        private bool WaitForConnectionCompleted()
        {
            // Polls every 100 ms with no time limit and can only return true; if the connected
            // event never arrives, the thread that first read SolrozoCamRemoteControl stays here.
            while (!isRemoteControlConnected)
            {
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>
        /// Blocks until a remote-control handler removes remoteControlId from remoteControlIdStack,
        /// or until seconds, read as milliseconds, have elapsed; 0 means no limit. A null id
        /// returns false at once, after copying the call's errors into ErrorMessageList.
        /// processName chooses which process SolrozoCAMStarted announces.
        /// </summary>
        private bool WaitForRemoteCompletion(IRemoteControlId remoteControlId, IErrorMessageList errorMessageList, int seconds = 0, string processName = null)
        {
            int timeout = seconds;
            bool idle = false;
            bool result = false;

            if (remoteControlId == null)
            {
                if (errorMessageList != null && errorMessageList.Count > 0)
                {
                    foreach (var errorMessage in errorMessageList)
                    {
                        ErrorMessageList.Add(errorMessage.Message);
                        ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, "Erreur de la requete distante => " + errorMessage.Message, "", "");
                    }
                }
            }
            else
            {
                // TryAdd leaves an id that is already present unchanged, as happens in
                // DoAutomaticLogin's second wait.
                remoteControlIdStack.TryAdd(remoteControlId, remoteControlId);

                // Polling runs on a pool thread that the caller blocks on below; result is
                // assigned inside the task and read after Wait.
                Task tempTask = Task.Run(() =>
                  {
                      int solrozoCamProcessId = 0;
                      var stopWatch = new Stopwatch();

                      stopWatch.Start();

                      // With a process name, that process is announced through SolrozoCAMStarted, and
                      // the search is repeated on each poll until it is found. Without a name, the
                      // stored processId is announced once.
                      if (processName != null)
                      {
                          Process process = Process.GetProcessesByName(processName).FirstOrDefault();
                          solrozoCamProcessId = process?.Id ?? 0;
                          if (solrozoCamProcessId != 0)
                          {
                              RaiseSolrozoCAMStarted(solrozoCamProcessId);
                          }
                      }
                      else
                      {
                          if (this.processId != 0 )
                          {
                              RaiseSolrozoCAMStarted(this.processId);
                          }
                      }

                      // The wait loop ends if time out is exceeded or if SolrozoCam
                      // answered the request.
                      IRemoteControlId existingId;
                      // The id is tested at the start of each pass, and each pass sleeps 500 ms,
                      // so a removal by a handler is noticed within about half a second.
                      while (remoteControlIdStack.TryGetValue(remoteControlId, out existingId) && !idle)
                      {
                          Thread.Sleep(500);

                          // With timeout 30000, the check follows each 500 ms sleep, so idle is
                          // set on the first pass past 30 s, around the 61st. The loop stops at
                          // the next condition test.
                          if (timeout > 0 && stopWatch.Elapsed.TotalMilliseconds > timeout)
                          {
                              idle = true;
                          }

                          // Logs about once a minute, when the remainder of elapsed seconds by 60
                          // rounds to 0. At 120.3 s the remainder 0.3 rounds to 0, and 2 minutes
                          // is logged; at 120.8 s it rounds to 1, and nothing is logged.
                          if (Math.Round(stopWatch.Elapsed.TotalSeconds % 60) == 0)
                          {
                              ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Attente de réponse de SolrozoCam depuis => {Math.Round(stopWatch.Elapsed.TotalSeconds / 60)} minutes", "", "");
                          }

                          if (processName != null)
                          {
                              // Until the named process is found, each pass looks for it again and
                              // announces it once found; after that the id is kept and no further
                              // announcement is made.
                              if (solrozoCamProcessId == 0)
                              {
                                  Process process = Process.GetProcessesByName(processName).FirstOrDefault();
                                  solrozoCamProcessId = process?.Id ?? 0;
                                  if (solrozoCamProcessId != 0)
                                  {
                                      RaiseSolrozoCAMStarted(solrozoCamProcessId);
                                  }
                              }
                          }
                      }

                      // true when the loop ended because a handler removed the id, false when the
                      // timeout set idle.
                      result = !idle;
                  });

                try
                {
                    tempTask.Wait();
                }
                catch (OperationCanceledException exception)
                {
                    ErrorMessageList.Add($"Attente de la requete distante annulée => {exception.Message}");
                    ValvoNia.Base.Log.WriteLog(exception, "Attente de la requete distante annulée.", "", false);
                }
            }

            return result;
        }

        /// <summary>
        /// Each status handler logs the outcome and then removes the id from remoteControlIdStack,
        /// whatever the status; that removal is what ends the matching WaitForRemoteCompletion
        /// loop.
        /// </summary>
        private void OnChangeUserStatus(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("ChangeUser", remoteControlId, remoteResponse);
            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        /// <summary>
        /// Raised by the remote control once it is connected; releases WaitForConnectionCompleted.
        /// </summary>
        private void RemoteControl_OnConnectedStatus()
        {
            isRemoteControlConnected = true;
        }

        private void OnEditResourceParameterStatus(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditResourceParameter", remoteControlId, remoteResponse);
            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }
        private void OnEditResourceStatus(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditResource", remoteControlId, remoteResponse);
            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        private void OnEditMachinablePartStatus(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditMachinablePart", remoteControlId, remoteResponse);
            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        private void OnEditOffcutStatus(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditOffcut", remoteControlId, remoteResponse);
            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        /// <summary>
        /// On SUCCESS a nesting response is stored, at most once per id, and on ERROR a null entry
        /// is stored. Other statuses store nothing, so the lookup in SendToNester fails and it
        /// returns false. The entry is written before TryRemove, so the waiting caller finds it as
        /// soon as its loop ends.
        /// </summary>
        private void OnCreateNestingEvent(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("CreateNesting", remoteControlId, remoteResponse);
            IRemoteNestingResponse remoteNestingResponse;
            if (remoteResponse.Status == RemoteStatus.SUCCESS)
            {
                remoteNestingResponse = remoteResponse as IRemoteNestingResponse;
                if (remoteNestingResponse != null)
                {
                    if (!nestings.ContainsKey(remoteControlId))
                    {
                        nestings.Add(remoteControlId, remoteNestingResponse);
                    }
                }
            }
            else if (remoteResponse.Status == RemoteStatus.ERROR)
            {
                nestings.Add(remoteControlId, null);
            }

            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        /// <summary>
        /// Same storage rule as OnCreateNestingEvent, for the EditNesting requests sent by
        /// SendToNester; the success branch adds without checking the key first.
        /// </summary>
        private void OnEditNestingEvent(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditNesting", remoteControlId, remoteResponse);
            IRemoteNestingResponse remoteNestingResponse;
            if (remoteResponse.Status == RemoteStatus.SUCCESS)
            {
                remoteNestingResponse = remoteResponse as IRemoteNestingResponse;
                if (remoteNestingResponse != null)
                {
                    nestings.Add(remoteControlId, remoteNestingResponse);
                }
            }
            else if (remoteResponse.Status == RemoteStatus.ERROR)
            {
                nestings.Add(remoteControlId, null);
            }

            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        /// <summary>
        /// Stores only a null marker, for SUCCESS and for ERROR alike; SendToPathFinder checks the
        /// key's presence, not the value. Any other status leaves no entry, and the caller's result
        /// becomes false.
        /// </summary>
        private void OnEditSequencedNestingEvent(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditSequencedNesting", remoteControlId, remoteResponse);
            if (remoteResponse.Status == RemoteStatus.SUCCESS || remoteResponse.Status == RemoteStatus.ERROR)
            {
                nestings.Add(remoteControlId, null);
            }

            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }

        /// <summary>
        /// Tooling edits record nothing in nestings; OpenDrafterAgi relies on the wait result
        /// alone.
        /// </summary>
        private void OnEditToolingNestingStatus(IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {
            LogRemoteExecutionStatus("EditToolingNesting", remoteControlId, remoteResponse);
            IRemoteControlId tempId;
            remoteControlIdStack.TryRemove(remoteControlId, out tempId);
        }


        /// <summary>
        /// Adds one status line per response to ErrorMessageList, successes included. For a status
        /// other than SUCCESS or ERROR, it also copies each message carried by the remote response.
        /// </summary>
        private void LogRemoteExecutionStatus(string operationName, IRemoteControlId remoteControlId, IRemoteResponse remoteResponse)
        {

            if (remoteResponse.Status == RemoteStatus.SUCCESS)
            {
                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Operation \"{operationName}\" terminated. Id : {remoteControlId}", "", "");
                ErrorMessageList.Add($"Operation \"{operationName}\" terminated. Id : {remoteControlId}");
            }
            else if (remoteResponse.Status == RemoteStatus.ERROR)
            {
                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Operation \"{operationName}\" FAILED. Id : {remoteControlId}", "", "");
                ErrorMessageList.Add($"Operation \"{operationName}\" FAILED. >Id<: {remoteControlId}");
            }
            else
            {
                ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Operation \"{operationName}\" KO. Id : {remoteControlId}", "", "");
                ErrorMessageList.Add($"Operation \"{operationName}\" FAILED. Id : {remoteControlId}");
                if (remoteResponse.ErrorMessageList.Count > 0)
                {
                    foreach (var errorMessage in remoteResponse.ErrorMessageList)
                    {
                        ValvoNia.Base.Log.WriteLog(Enums.LogEventType.DEBUG, $"Operation \"{operationName}\" KO. Message: {errorMessage.Message}", "", "");
                        ErrorMessageList.Add(errorMessage.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are detached first. Close is called only if start-up completed and the
        /// connected event arrived; otherwise it is not called.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            RemoveRemoteControlEvents();
            if (isRemoteControlInstantiated)
            {
                if (isRemoteControlConnected)
                {
                    if (remoteControl != null)
                    {
                        // WARNING => Still an issue detected with SolrozoCam Vs Remote Control. Try catch needed to solve it.
                        try
                        {
                            remoteControl.Close();
                        }
                        catch (Exception )
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create the remote control object on server
        /// </summary>
        /// <param name="partToProduceRefList"></param>
        /// <param name="reference"></param>
        /// <param name="solrozoCamCuttingMachine"></param>
        /// <param name="stockPlates"></param>
        /// <returns></returns>
        private RemoteCreateNestingData GetRemoteCreateNestingData(List<long> partToProduceRefList, string reference, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<StockPlate> stockPlates)
        {
            // Returns null when there are no stock plates or when any lookup below yields nothing,
            // which SendToNester turns into a false result.
            if (stockPlates == null || stockPlates.Count == 0)
            {
                return null;
            }

            // Inside each priority group, plates are taken in the order H, Q, Z, UNDEFINED, then
            // any other type, each part sorted by Length and then Width. The last step tests Ids
            // against every plate already taken, from earlier groups too. Example: priority-1
            // plates A (Q), C (H, length 2000) and D (H, length 1000), plus B (H) without
            // priority, give D, C, A, then B.
            List<StockPlate> orderedStockPlates = new List<StockPlate>();
            // Plates without a priority are grouped under 9999, after every lower value. Groups
            // come out in ascending priority because the plates are ordered before GroupBy, which
            // keeps first-appearance order.
            var plateGroupedByPriority = stockPlates.OrderBy(plt => plt.Priority.GetValueOrDefault(9999))
                             .GroupBy(st => st.Priority.GetValueOrDefault(9999));

            // Let's order the plates based on priority plate.
            foreach (var stockPlatesPriorityGrouped in plateGroupedByPriority)
            {
                // 1- First the plates of type "H".
                orderedStockPlates.AddRange(ReturnStockPlateObject(stockPlatesPriorityGrouped.ToList(), dorrevikPlt => dorrevikPlt.StockType == Enums.StockType.H));
                // 2- Then the plates of type "Q".
                orderedStockPlates.AddRange(ReturnStockPlateObject(stockPlatesPriorityGrouped.ToList(), dorrevikPlt => dorrevikPlt.StockType == Enums.StockType.Q));
                // 3- Then the plates of type "Z".
                orderedStockPlates.AddRange(ReturnStockPlateObject(stockPlatesPriorityGrouped.ToList(), dorrevikPlt => dorrevikPlt.StockType == Enums.StockType.Z));
                // 4- Then the plates of undefined type.
                orderedStockPlates.AddRange(ReturnStockPlateObject(stockPlatesPriorityGrouped.ToList(), dorrevikPlt => dorrevikPlt.StockType == Enums.StockType.UNDEFINED));
                // 5- Finally all the plates not taken yet.
                orderedStockPlates.AddRange(ReturnStockPlateObject(stockPlatesPriorityGrouped.ToList(), dorrevikPlt => !orderedStockPlates.Any(plate => plate.Id == dorrevikPlt.Id)));
            }

            SolrozoCamStockManager stockManager = new SolrozoCamStockManager(solrozoCamContext);

            // Maps the ordered plates to the external program's stock references; an empty or null
            // result ends with null.
            List<long> tempEntityRefIds = stockManager.GetSolrozoCamStockPlateRefList(orderedStockPlates);

            if (tempEntityRefIds == null || tempEntityRefIds.Count == 0)
            {
                return null;
            }

            IEnumerable<IEntity> entityToSeqList = stockManager.GetEntityListFromGuid(tempEntityRefIds);
            if (entityToSeqList == null || entityToSeqList.Count() == 0)
            {
                return null;
            }
            var cutMachine = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(solrozoCamContext).GetCutMachine(solrozoCamCuttingMachine.Id));
            if (cutMachine == null)
            {
                return null;
            }

            var entityMaterialParts = GetSolrozoCamPartEntityListFromGuid(partToProduceRefList, solrozoCamCuttingMachine);
            if (entityMaterialParts == null || entityMaterialParts.Count() == 0)
            {
                return null;
            }

            // The material is taken from the first part only, and the machine's default cut
            // condition for that material is used for the whole nesting.
            IEntity material = entityMaterialParts.First().GetFieldValueAsEntity("MATERIAL");
            if (material == null)
            {
                return null;
            }

            IEntity CutCondition = cutMachine.CutMachineInfo.GetDefaultCondition(material);

            var remoteCreateNestingData = new RemoteCreateNestingData
            {
                Reference = reference,
                CutMachineEntity = cutMachine.MachineEntity,
                CutConditionEntity = CutCondition,
                MaterialEntity = material

            };
            foreach (IEntity part in entityMaterialParts)
            {
                remoteCreateNestingData.AddPart(part);
            }

            // Each stock entity is matched to its plate by comparing the plate Id, as text, with
            // the entity's DefaultValue. A match passes its quantity and four gaps; otherwise the
            // format is added without them.
            foreach (IEntity format in entityToSeqList)
            {
                var tempStockPlate = orderedStockPlates.FirstOrDefault(plate => plate.Id.ToString() == format.DefaultValue);
                if (tempStockPlate != null)
                {
                    remoteCreateNestingData.AddFormat(format, tempStockPlate.Quantity, tempStockPlate.GapLeft, tempStockPlate.GapRight,
                                                                  tempStockPlate.GapTop, tempStockPlate.GapBottom);
                }
                else
                {
                    remoteCreateNestingData.AddFormat(format);
                }
            }

            return remoteCreateNestingData;
        }

        /// <summary>
        /// Create the remote control object on server
        /// </summary>
        /// <param name="nestingToProduceRefList"></param>
        /// <param name="nestingToSeqRefList"></param>
        /// <param name="solrozoCamCuttingMachine"></param>
        /// <param name="nestingEntities"></param>
        /// <returns></returns>
        private RemoteEditNestingData GetRemoteEditNestingData(List<long> nestingToProduceRefList, List<long> nestingToSeqRefList, SolrozoCamCuttingMachine solrozoCamCuttingMachine, IEnumerable<IEntity> nestingEntities)
        {
            // Stock
            IEnumerable<IEntity> stockList = GetEntityStockListFromGuid(nestingToSeqRefList);
            // Returns null if the stock list, the machine or the part list comes back null or
            // empty; the nestings to edit are added as given.
            if (stockList == null || stockList.Count() == 0)
            {
                return null;
            }

            // Machine
            var cutMachine = SolrozoCamHelper.ToCutMachine(new SolrozoCamCuttingMachineManager(solrozoCamContext).GetCutMachine(solrozoCamCuttingMachine.Id));
            if (cutMachine == null)
            {
                return null;
            }

            // Parts
            var partList = GetSolrozoCamPartEntityListFromGuid(nestingToProduceRefList, solrozoCamCuttingMachine);
            if (partList == null || partList.Count() == 0)
            {
                return null;
            }

            // Create data for Nesting edition.
            var data = new RemoteEditNestingData();

            foreach (IEntity part in partList)
            {
                data.AddPart(part);
            }

            foreach (IEntity format in stockList)
            {
                data.AddFormat(format);
            }

            foreach (var nesting in nestingEntities)
            {
                data.AddNesting(nesting);
            }

            return data;
        }

        /// <summary>
        /// These two helpers wrap GetEntityListFromGuid of the stock and part managers; the part
        /// manager is built for the given machine.
        /// </summary>
        private IEnumerable<IEntity> GetEntityStockListFromGuid(List<long> stockRefList)
        {
            SolrozoCamStockManager stockManager = new SolrozoCamStockManager(solrozoCamContext);
            return stockManager.GetEntityListFromGuid(stockRefList);
        }

        private IEnumerable<IEntity> GetSolrozoCamPartEntityListFromGuid(List<long> partRefList, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            SolrozoCamPartManager partManager = new SolrozoCamPartManager(solrozoCamContext, solrozoCamCuttingMachine);
            return partManager.GetEntityListFromGuid(partRefList);
        }

        /// <summary>
        /// Maps the application language to the code passed on the command line; any language not
        /// listed falls back to us-UK, the same code as ANGLAIS_US.
        /// </summary>
        private string GetLangueForSolrozoCam(Enums.Langue langue)
        {
            string langueForSolrozoCam = "us-UK";
            switch (langue)
            {
                case Enums.Langue.ANGLAIS:
                    langueForSolrozoCam = "en-UK";
                    break;
                case Enums.Langue.ANGLAIS_US:
                    langueForSolrozoCam = "us-UK";
                    break;
                case Enums.Langue.ALLEMAND:
                    langueForSolrozoCam = "de-DE";
                    break;
                case Enums.Langue.FRANCAIS:
                    langueForSolrozoCam = "fr-FR";
                    break;
                case Enums.Langue.ESPAGNOL:
                    langueForSolrozoCam = "es-ES";
                    break;
                case Enums.Langue.HOLLANDAIS:
                    langueForSolrozoCam = "da-DK";
                    break;
                case Enums.Langue.ITALIEN:
                    langueForSolrozoCam = "it-IT";
                    break;
                case Enums.Langue.PORTUGAIS:
                    langueForSolrozoCam = "pt-PT";
                    break;
                case Enums.Langue.TURQUE:
                    langueForSolrozoCam = "tr-TR";
                    break;
                case (Enums.Langue)25: // Turkey: another version's language, in no Langue member here beside Turkish (TURQUE) (chosen value)
                    langueForSolrozoCam = "tr-TR";
                    break;
                case (Enums.Langue)16: // Czech: another version's language, in no Langue member here (chosen value, as 040's Czech)
                    langueForSolrozoCam = "cs-CZ";
                    break;
                case (Enums.Langue)24: // Czech_Republic: another version's language, in no Langue member here beside Czech (chosen value)
                    langueForSolrozoCam = "cs-CZ";
                    break;
                case Enums.Langue.CHINOIS:
                    langueForSolrozoCam = "PRC";
                    break;
            }
            return langueForSolrozoCam;
        }

        /// <summary>
        /// Déclenche l'évènement SolrozoCAMStarted pour informer Solrozo que SolrozoCam est lancé.
        /// </summary>
        protected void RaiseSolrozoCAMStarted(int processId)
        {
            // Subscribers run synchronously on the calling thread, which in
            // WaitForRemoteCompletion is the polling task; with no subscribers this does nothing.
            Started handler = startedEvent;
            if (null == handler)
            {
                return;
            }
            handler(processId);
        }

        /// <summary>
        /// Builds the edit data and sends EditNesting, returning true once that call returns. A
        /// WpmTaskException whose HResult equals the value tested below also counts as done, and
        /// leaves idNest as it was. Any other WpmTaskException gives false, and exceptions of other
        /// types propagate.
        /// </summary>
        private bool SendRemoteNestingWithErrorHandling(List<long> partToProduceRefList, List<long> nestingToSeqRefList, SolrozoCamCuttingMachine solrozoCamCuttingMachine,
                                                        IEnumerable<IEntity> nestingEntities, ref IRemoteControlId idNest, ref IErrorMessageList errorMessageList)
        {
            bool isOperationDone = false;
            var editNestingParameters = GetRemoteEditNestingData(partToProduceRefList, nestingToSeqRefList, solrozoCamCuttingMachine, nestingEntities);
            try
            {
                idNest = SolrozoCamRemoteControl.EditNesting(editNestingParameters, ref errorMessageList);
                isOperationDone = true;
            }
            catch (WpmTaskException exception)
            {
                if (exception.HResult == -2146233088)
                {
                    isOperationDone = true;
                }
            }

            return isOperationDone;
        }

        /// <summary>
        /// Returns a deferred sequence of the matching plates, sorted ascending by Length and then
        /// Width. OrderBy reads all of the filtered plates before AddRange inserts the first one.
        /// </summary>
        internal static IEnumerable<StockPlate> ReturnStockPlateObject(List<StockPlate> stockPlateList, System.Predicate<StockPlate> dorrevikCondition)
        {
            return stockPlateList.Where(dorrevikPlt => dorrevikCondition(dorrevikPlt))
                                            .OrderBy(dorrevikPlt => dorrevikPlt.Length)
                                            .ThenBy(dorrevikPlt => dorrevikPlt.Width);
        }
    }
}
