/*
 * Runs a configured sequence of automatic processing steps over the items chosen in a part action
 * context, with one child process or part action per step. OnRun sorts the configured
 * ProcessingObject list, looks up each step's AutoProcessing value in a map of executor methods
 * that the constructor fills, and calls that executor when the step has part types. Each executor
 * builds its child, stores it in currentChildProcess and currentProcessingObject, subscribes to
 * its events, runs it synchronously and then unsubscribes. OnCancel sets a flag that stops the
 * loop before the next mapped step and passes cancellation on to the running child.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Jalvavel.Processes.Plm.PartAction;
using NormeLin.Base.EventClass;
using Jalvavel.Processes.Plm.AutoProcessing.Wrappers;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;
using Jalvavel.Processes.Plm.BuildPartGuid;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.BaseData;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using NormeLin.Base.Company;
using ValvoNia.Cad;
using Jalvavel.Processes.Plm.RotationAnalyse;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.AutoProcessing
{
    using AutoProcessing = NormeLin.Plm.Enums.AutoProcessing;

    /// <summary>
    /// Relays child progress, log, cancellation and abort back through its own events, and adds its
    /// own events around each step: before start, completion, cancellation and exception.
    /// </summary>
    public class AutoProcessingProcess : ApplicationProcess<AutoProcessingProcessArgs, object>
    {
        /// <summary>
        /// Handlers receive the step about to run together with the executor delegate chosen for
        /// it.
        /// </summary>
        public delegate void BeforeProcessEventHandler(object sender, BeforeProcessStartedEventArgs e);
        public delegate void ChildProcessExceptionThrownEventHandler(object sender, ChildProcessExceptionThrownArgs e);

        public override string Name => "AutoProcessingProcess";
        public override string Text => "Automatic processing";

        /// <summary>
        /// Raised after each executed step with that step and its result; a step with no part types
        /// never raises it.
        /// </summary>
        public event EventHandler ChildProcessCompleted;
        public event EventHandler ChildProcessExecutionCancelled;
        public event BeforeProcessEventHandler BeforeProcessStarted;
        public event ChildProcessExceptionThrownEventHandler ChildProcessExceptionThrown;

        /// <summary>
        /// Last status text built from a child progress update, in the form "&lt;step GetTrad
        /// text&gt; : &lt;child status&gt;".
        /// </summary>
        private string progressStatusSave = "";

        /// <summary>
        /// Maps each supported step type to the method that runs it; a configured step whose type
        /// is absent here is logged as ForceSkip and not run.
        /// </summary>
        private Dictionary<AutoProcessing, Func<IPartActionContext, ProcessingObject, IAutoActionResult>> funcDictionnary = new Dictionary<AutoProcessing, Func<IPartActionContext, ProcessingObject, IAutoActionResult>>();
        /// <summary>
        /// Number of configured steps still expected to run; OnRun sets it from the list size and
        /// lowers it for each skipped step, never below zero.
        /// </summary>
        private int nbToCompute;
        /// <summary>
        /// Steps handled so far; OnRun raises it after each mapped step but never past nbToCompute.
        /// </summary>
        private int nbComputed;
        /// <summary>
        /// Set by OnCancel; OnRun checks it before each mapped step and leaves the loop when it is
        /// true.
        /// </summary>
        private bool acknowledged;
        /// <summary>
        /// When true, the OnOrderLog, OnLogMarker and OnUpdateLog helpers write the child's counts
        /// as debug lines after each step; otherwise they write nothing.
        /// </summary>
        private bool forceChildProcessStats;
        /// <summary>
        /// Child that is running now, kept so that OnCancel can pass the cancellation on to it.
        /// </summary>
        private IApplicationProcess currentChildProcess = null;
        /// <summary>
        /// Step that is running now; Child_ProgressChanged reads it to prefix status text, so it
        /// has to be set before a child starts reporting.
        /// </summary>
        private ProcessingObject currentProcessingObject;

        public AutoProcessingProcess(bool forceChildProcessStats = false)
        {
            // The executor map is filled once per instance, before any run.
            InitProcessesAction();
            this.TradStatus = false;
            this.forceChildProcessStats = forceChildProcessStats;
        }

        private void InitProcessesAction()
        {
            funcDictionnary.Add(AutoProcessing.PartChecking, ExecCheckPart);
            funcDictionnary.Add(AutoProcessing.AutoMark, ExecAutoMark);
            funcDictionnary.Add(AutoProcessing.TubesChecking, ExecAutoTubesChecking);
            funcDictionnary.Add(AutoProcessing.AnglesChecking, ExecAutoAnglesChecking);
            funcDictionnary.Add(AutoProcessing.AssignProbings, ExecProbingAssign);
            funcDictionnary.Add(AutoProcessing.GUID, ExecPartGuidBuilder);
        }
        /// <summary>
        /// Each Exec method calls this before Run and calls RemoveChildProcessLink after it, so a
        /// finished child no longer feeds this process's events.
        /// </summary>
        private void InitChildProcess(IApplicationProcess process)
        {
            process.ProgressChanged += Child_ProgressChanged;
            process.Log += Child_LogReceived;
            process.Cancelled += Child_Cancelled;
            process.Aborted += Child_Aborted;
        }

        private void RemoveChildProcessLink(IApplicationProcess process)
        {
            process.ProgressChanged -= Child_ProgressChanged;
            process.Log -= Child_LogReceived;
            process.Aborted -= Child_Aborted;
            process.Cancelled -= Child_Cancelled;
        }
        /// <summary>
        /// Indents the child's message by four spaces, the same indent as this process's own debug
        /// lines, and logs it as coming from this process.
        /// </summary>
        private void Child_LogReceived(object sender, LogEventArgs e)
        {
            var log = new LogEventArgs(e.Type, "    " + e.Message);
            this.OnLog(this, log);
        }
        /// <summary>
        /// Raises ChildProcessExecutionCancelled, passing the child's arguments only as
        /// ChildProcessExecutionCancelledArgs through an as-cast.
        /// </summary>
        private void Child_Cancelled(object sender, CancelledEventArgs e)
        {
            OnChildProcessExecutionCancelled(e as ChildProcessExecutionCancelledArgs);
        }

        private void Child_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The status joins the current step's GetTrad text with the child's status text, for
            // example "<step> : <child status>".
            string statusTemp = this.currentProcessingObject.AutoProcessing.GetTrad() + " : " + e.StatusText;

            this.Percent = e.Percent;
            this.progressStatusSave = statusTemp;
            var progress = e.Percent;

            // During part checking the listeners are always told 99 while Percent still takes the
            // child's value; every other step passes the child's percent through. For example, a
            // check-part update at 40 sets Percent to 40 but shows 99.
            if (this.currentProcessingObject.AutoProcessing != AutoProcessing.PartChecking)
                this.OnForceProgressChanged(progress, progressStatusSave, e.UserState);
            else
                this.OnForceProgressChanged(99, progressStatusSave, e.UserState);
        }
        /// <summary>
        /// Logs the abort with the child's exception and a message made of the translated
        /// NoCheckPartPass and NotSupported words, whichever step aborted.
        /// </summary>
        private void Child_Aborted(object sender, AbortedEventArgs e)
        {
            var otherMess = Traduction.TradWord("NoCheckPartPass") + " " + Traduction.TradWord("NotSupported") + System.Environment.NewLine;

            OnLog(e.Exception, "Warning.Abort" + otherMess + System.Environment.NewLine);
        }
        /// <summary>
        /// Writes the all-parts and processed-parts counts of a part action result, then an empty
        /// line.
        /// </summary>
        private void OnOrderLog(PartActionResult result)
        {
            if (forceChildProcessStats)
            {
                OnLog(LogEventType.Debug, "    " + Traduction.TradWord("OrderResult.AllParts") + " : " + result.AllParts.Count.ToString() + System.Environment.NewLine);
                OnLog(LogEventType.Debug, "    " + Traduction.TradWord("OrderResult.ProcessedParts") + " : " + result.ProcessedParts.Count.ToString() + System.Environment.NewLine);

                OnLog(LogEventType.Debug, System.Environment.NewLine ?? "");
            }
        }

        /// <summary>
        /// Writes the marker child's NbTotal and NbProcessed, read after it has run, then an empty
        /// line.
        /// </summary>
        private void OnLogMarker(IApplicationProcess markerProcess)
        {
            if (forceChildProcessStats)
            {
                OnLog(LogEventType.Debug, "    " + Traduction.TradWord("Mark.NbTotal") + " : " + markerProcess.NbTotal.ToString() + System.Environment.NewLine);
                OnLog(LogEventType.Debug, "    " + Traduction.TradWord("Mark.NbProcessed") + " : " + markerProcess.NbProcessed.ToString() + System.Environment.NewLine);

                OnLog(LogEventType.Debug, System.Environment.NewLine ?? "");
            }
        }

        /// <summary>
        /// Receives the length of the check-part child's UpdateData array and its NbTotal as
        /// alwaysValue, then writes both with an empty line after them.
        /// </summary>
        private void OnUpdateLog(UpdateData[] allTypeData, int alwaysValue)
        {
            if (forceChildProcessStats)
            {
                OnLog(LogEventType.Debug, "    " + Traduction.TradWord("Always") + " : " + alwaysValue.ToString() + System.Environment.NewLine);
                OnLog(LogEventType.Debug, "    " + Traduction.TradWord("AllType") + " : " + allTypeData.Length.ToString() + System.Environment.NewLine);

                OnLog(LogEventType.Debug, System.Environment.NewLine ?? "");
            }
        }
        /// <summary>
        /// Runs the check-part wrapper at project level with a default filter. When the context's
        /// NoImport is null, the selected rows and their ids are passed; otherwise only the
        /// NoImport value is given. The result pairs the child's NbTotal with the number of
        /// UpdateData entries that Run returned.
        /// </summary>
        private IAutoActionResult ExecCheckPart(IPartActionContext partContext, ProcessingObject processingObj)
        {
            CheckPartFilter checkPartFilter = default(CheckPartFilter);
            CheckPartLevel checkPartLevel = CheckPartLevel.Project;

            var idsChekableObjectLevel = partContext.NoImport;
            var args = new CheckPartProcessAutoProcessingOptions
            {
                CheckPartFilter = checkPartFilter,
                CheckPartLevel = checkPartLevel,
                PartContext = partContext,
                Processing = processingObj
            };

            //Process Check Part
            if (idsChekableObjectLevel == null)
            {
                args.Rows = LocalExtensions.ConvertSelectedItems(partContext);
                args.Ids = LocalExtensions.GetIdsFromSelectedItems(partContext);
            }
            else
            {
                args.NoImport = idsChekableObjectLevel.Value;
            }

            var checkPartProcess = new CheckPartProcessAutoProcessingWrapper(args);

            #region Events
            this.currentChildProcess = checkPartProcess;
            this.currentProcessingObject = processingObj;

            InitChildProcess(checkPartProcess);

            // Run's object result is cast to UpdateData[]; any other result type throws
            // InvalidCastException here, and OnRun catches it and reports it through
            // ChildProcessExceptionThrown.
            var allTypeData = (UpdateData[])checkPartProcess.Run();
            #endregion

            OnUpdateLog(allTypeData, checkPartProcess.NbTotal);
            RemoveChildProcessLink(checkPartProcess);

            return new AutoActionResult(checkPartProcess.NbTotal, allTypeData.Length);
        }

        private IAutoActionResult ExecAutoMark(IPartActionContext partActionContext, ProcessingObject processingObject)
        {
            // Options are loaded from the current company's id on each call, so changed company
            // settings take effect from the next run.
            var autoMarkOptions = AutoMarkOptions.LoadFromCompany(CurrentCompany.ID);

            var autoMarkAction = new AddAutoMarkPartAction(partActionContext, autoMarkOptions, processingObject);

            #region Events
            this.currentChildProcess = autoMarkAction;
            this.currentProcessingObject = processingObject;

            InitChildProcess(autoMarkAction);

            var resultat = autoMarkAction.Run();
            #endregion
            OnOrderLog(resultat);
            RemoveChildProcessLink(autoMarkAction);
            return resultat;
        }

        private IAutoActionResult ExecAutoTubesChecking(IPartActionContext partActionContext, ProcessingObject processingObject)
        {
            // Loads the company row and deserializes its rotation priority once per step; the
            // lambda below captures the result and applies it to each part.
            var companyRow = Data.Base.Company.Company_Factory.GetById(CurrentCompany.ID).GetFirst();

            var autoTubesCheckingActionArgs = new TubesCheckingPartActionArgs();

            var typeRotationSettings = TypeRotationSettings.Deserialize(companyRow.CPY_ROTATION_PRIORITY.ToString());

            // Chooses tooling priority per part: square M_Profile tubes use the SquareTube
            // settings and other M_Profile parts use the Tube settings. Null is returned when the
            // profile is not an M_Profile, no settings were deserialized, or the chosen entry is
            // unset; for example, a non-square M_Profile with Tube unset gets null.
            autoTubesCheckingActionArgs.ToolingPriorityForPart = (part) =>
            {
                var profile = part.GetProfile() as M_Profile;

                if (profile != null && typeRotationSettings != null)
                {
                    if (profile.IsSquareTube())
                    {
                        if (typeRotationSettings.SquareTube != null)
                        {
                            return typeRotationSettings.SquareTube.ToProcessSettings();
                        }
                    }
                    else
                    {
                        if (typeRotationSettings.Tube != null)
                        {
                            return typeRotationSettings.Tube.ToProcessSettings();
                        }
                    }
                }

                return null;
            };
            var autoTubesCheckingAction = new TubesCheckingPartAction(partActionContext, autoTubesCheckingActionArgs, processingObject);

            #region Events
            this.currentChildProcess = autoTubesCheckingAction;
            this.currentProcessingObject = processingObject;

            InitChildProcess(autoTubesCheckingAction);

            PartActionResult resultat = autoTubesCheckingAction.Run();
            #endregion
            OnOrderLog(resultat);
            RemoveChildProcessLink(autoTubesCheckingAction);
            return resultat;
        }
        private IAutoActionResult ExecAutoAnglesChecking(IPartActionContext partActionContext, ProcessingObject processingObject)
        {
            var companyRow = Data.Base.Company.Company_Factory.GetById(CurrentCompany.ID).GetFirst();

            var autoAnglesCheckingActionArgs = new AnglesCheckingPartActionArgs();

            var typeRotationSettings = TypeRotationSettings.Deserialize(companyRow.CPY_ROTATION_PRIORITY.ToString());

            // Same choice for L_Profile parts: equal angles use the EqualAngle settings and other
            // angles use the Angle settings, with null for other profiles, missing settings or an
            // unset entry.
            autoAnglesCheckingActionArgs.ToolingPriorityForPart = (part) =>
            {
                var profile = part.GetProfile() as L_Profile;

                if (profile != null && typeRotationSettings != null)
                {
                    if (profile.IsEqualAngle())
                    {
                        if (typeRotationSettings.EqualAngle != null)
                        {
                            return typeRotationSettings.EqualAngle.ToProcessSettings();
                        }
                    }
                    else
                    {
                        if (typeRotationSettings.Angle != null)
                        {
                            return typeRotationSettings.Angle.ToProcessSettings();
                        }
                    }
                }

                return null;
            };

            var autoAnglesCheckingAction = new AnglesCheckingPartAction(partActionContext, autoAnglesCheckingActionArgs, processingObject);

            #region Events
            this.currentChildProcess = autoAnglesCheckingAction;
            this.currentProcessingObject = processingObject;

            InitChildProcess(autoAnglesCheckingAction);

            PartActionResult resultat = autoAnglesCheckingAction.Run();
            #endregion
            OnOrderLog(resultat);
            RemoveChildProcessLink(autoAnglesCheckingAction);
            return resultat;
        }
        private IAutoActionResult ExecProbingAssign(IPartActionContext partActionContext, ProcessingObject processingObject)
        {
            // Probing options come from the current company through their own loader, without an
            // explicit company id.
            var probingAssignOptions = ProbingAssignOptions.LoadFromCurrentCompany();

            var probingAssignAction = new ProbingAssignAction(partActionContext, probingAssignOptions, processingObject);

            #region Events
            this.currentChildProcess = probingAssignAction;
            this.currentProcessingObject = processingObject;

            InitChildProcess(probingAssignAction);

            var resultat = probingAssignAction.Run();
            #endregion
            OnOrderLog(resultat);
            RemoveChildProcessLink(probingAssignAction);
            return resultat;
        }


        /// <summary>
        /// Helpers that turn the context's current selection into ids or data rows for the
        /// arguments of child processes.
        /// </summary>
        private static class LocalExtensions
        {
            /// <summary>
            /// Maps each selected item to an id at the context's selected level; the HashSet drops
            /// duplicate ids, and SelectedLevel must have a value or .Value throws.
            /// </summary>
            public static HashSet<int> GetIdsFromSelectedItems(IPartActionContext partActionContext)
            {
                var hashSet = new HashSet<int>();

                foreach (object item in partActionContext.GetSelectedItem(PartActionMode.Selection))
                {
                    var id = PartActionBase.GetId(item, partActionContext.SelectedLevel.Value);
                    
                    hashSet.Add(id);
                }

                return hashSet;
            }

            /// <summary>
            /// Adds a child's part row unless the child is null, is a product, or has a PCE_ID
            /// already in the list, so a part reached through several assemblies appears only once.
            /// </summary>
            public static void Filter(List<Data.Row> rows, PartView_Row row)
            {
                if (row != null)
                {
                    if (!row.RowIsProduct)
                    {
                        if (rows.FirstOrDefault(x => x["PCE_ID"].ToInt32(0) == row.PCE_ID.ToInt32(0)).IsNull())
                        {
                            rows.Add(row.GetPartRow());
                        }
                    }
                }
            }
            /// <summary>
            /// Builds the rows for the check-part process from the selection, by level. A null
            /// context throws ArgumentNullException; a null level or a level outside the four
            /// handled returns null.
            /// </summary>
            public static Data.Row[] ConvertSelectedItems(IPartActionContext partContext)
            {
                if (partContext == null)
                {
                    throw new ArgumentNullException(nameof(partContext));
                }
                switch (partContext.SelectedLevel)
                {
                    // Part level: each selected part row is added once by PCE_ID, and for
                    // subassembly and PRS rows their direct children are added through Filter;
                    // grandchildren are not visited. An empty result becomes null.
                    case Level.Part:
                        {
                            var rows = new List<Data.Row>();

                            foreach (var item in partContext.GetSelectedItem(PartActionMode.Selection))
                            {
                                var row = item as PartView_Row;

                                if (row != null)
                                {
                                    //Add part row only if it is in the selection and not yet listed as a child.
                                    if (rows.FirstOrDefault(x => x["PCE_ID"].ToInt32(0) == row.PCE_ID.ToInt32(0)).IsNull())
                                        rows.Add(row.GetPartRow());

                                    if (row.RowIsSubAssembly || row.RowIsPRS)
                                    {
                                        if (row.ChildRows.Count > 0)
                                        {
                                            foreach (var childrenRow in row.ChildRows)
                                            {
                                                Filter(rows, childrenRow);
                                            }
                                        }
                                    }


                                }
                            }
                            return rows.Count > 0 ? rows.ToArray() : null;
                        }
                    // Assembly level keeps only rows whose BOO_PRODUCT is not -1 and passes on
                    // their assembly rows.
                    case Level.Assembly:
                        {
                            return partContext
                                    .GetSelectedItem(PartActionMode.Selection)
                                    .Select(o => o as AssemblyView_Row)
                                    .Where(assVRow => assVRow.BOO_PRODUCT.ToInt32(0) != -1)
                                    .Select(assVRow => assVRow.GetAssemblyRow())
                                    .ToArray();
                        }
                    // Drawing level applies the same BOO_PRODUCT filter and passes the drawing
                    // rows themselves on as rows.
                    case Level.Drawing:
                        {
                            var drawingRows = partContext
                                                .GetSelectedItem(PartActionMode.Selection)
                                                .Select(o => o as Data.Plm.Drawing.Drawing_Row)
                                                .Where(drawingRow => drawingRow.BOO_PRODUCT.ToInt32(0) != -1);

                            return drawingRows
                                    .Select(drawingRow => drawingRow as Data.Row)
                                    .ToArray();
                        }
                    // Project level passes the selected items on as rows without filtering.
                    case Level.Project:
                        {
                            return partContext
                                    .GetSelectedItem(PartActionMode.Selection)
                                    .Select(projectRow => projectRow as Data.Row)
                                    .ToArray();
                        }
                }

                return null;
            }
        }
        /// <summary>
        /// Builds the GUID arguments from the selected ids when NoImport is null, otherwise from
        /// the context alone. It runs the process and returns the process object itself as the step
        /// result.
        /// </summary>
        private IAutoActionResult ExecPartGuidBuilder(IPartActionContext partContext, ProcessingObject processingObject)
        {
            var idsChekableObjectLevel = partContext.NoImport;

            BuildPartGuidProcessArgs args;

            if (idsChekableObjectLevel == null)
            {
                var idsList = AutoProcessingProcess.LocalExtensions.GetIdsFromSelectedItems(partContext);
                args = new BuildPartGuidProcessArgs(partContext, idsList, processingObject);
            }
            else
            {
                args = new BuildPartGuidProcessArgs(partContext, processingObject);
            }

            var rowProcess = new BuildPartGuidProcess();

            #region Events
            this.currentChildProcess = rowProcess;
            this.currentProcessingObject = processingObject;

            InitChildProcess(rowProcess);
            // The child's log relay is removed right after subscribing, so its log lines are not
            // forwarded; progress, cancel and abort stay linked.
            rowProcess.Log -= Child_LogReceived;

            rowProcess.Run(args);
            #endregion
            RemoveChildProcessLink(rowProcess);
            OnLogMarker(rowProcess);

            return rowProcess;
        }
        /// <summary>
        /// Each of these raisers invokes its event with this process as sender and does nothing
        /// when no handler is attached.
        /// </summary>
        protected virtual void OnChildProcessCompleted(ProcessCompletedEventArgs e)
        {
            ChildProcessCompleted?.Invoke(this, e);
        }
        protected virtual void OnBeforeProcessStarted(BeforeProcessStartedEventArgs e)
        {
            BeforeProcessStarted?.Invoke(this, e);
        }

        protected virtual void OnProcessExceptionThrown(ChildProcessExceptionThrownArgs e)
        {
            ChildProcessExceptionThrown?.Invoke(this, e);
        }

        protected virtual void OnChildProcessExecutionCancelled(ChildProcessExecutionCancelledArgs e)
        {
            ChildProcessExecutionCancelled?.Invoke(this, e);
        }

        /// <summary>
        /// Does nothing when the arguments carry no Config.
        /// </summary>
        protected override void OnRun(RunParam<AutoProcessingProcessArgs, object> param)
        {
            var sortedConfig = param.Args.Config;

            if (sortedConfig != null)
            {
                nbToCompute = sortedConfig.List.Count;
                sortedConfig.List.Sort(); // To be sure the execution order is respected

                this.OnLog(LogEventType.Debug, "    " + Traduction.TradWord("Started") + " : " + Environment.NewLine);

                foreach (ProcessingObject currentObject in sortedConfig.List)
                {
                    try
                    {
                        // Reports progress -1 with an empty status at the start of each item,
                        // before any child update for that item.
                        this.OnProgressChanged(-1, "", null);
                        // The step's Id is cast straight to the AutoProcessing enum to find its
                        // executor.
                        var autoProcessType = (AutoProcessing)currentObject.Id;

                        if (funcDictionnary.ContainsKey(autoProcessType))
                        {
                            //On envoi l'evenement avant execution de chaque function
                            var args = param.Args;

                            // Cancellation is checked only before a mapped step starts; a step
                            // that is already running is stopped through OnCancel instead.
                            if (acknowledged)
                            {
                                break;
                            }

                            // The event arguments carry the executor delegate, so handlers can see
                            // which function is about to run.
                            var beforeProcessStartedEventArgs = new BeforeProcessStartedEventArgs(currentObject, funcDictionnary[autoProcessType]);

                            // Set before the event and again inside the executor, so progress from
                            // the child always finds the current step.
                            currentProcessingObject = currentObject;
                            OnBeforeProcessStarted(beforeProcessStartedEventArgs);

                            // A step with no part types runs nothing and raises no completion, but
                            // still counts as computed.
                            if (currentObject.PartTypes.Count > 0)
                            {
                                IAutoActionResult result = funcDictionnary[autoProcessType](args.PartActionContext, currentObject);

                                ProcessCompletedEventArgs processeventCompleted = new ProcessCompletedEventArgs(currentObject, result);

                                OnChildProcessCompleted(processeventCompleted);
                            }

                            if (nbComputed < nbToCompute)
                            {
                                nbComputed++;
                            }
                        }
                        else
                        {
                            // A step type with no executor is logged as a warning and removed from
                            // the expected count.
                            this.OnLog(LogEventType.Warning, "    " + currentObject.AutoProcessing.ToString() + " ForceSkip " + Environment.NewLine);

                            if (nbToCompute > 0)
                            {
                                nbToCompute--;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from one step is reported through
                        // ChildProcessExceptionThrown, and the loop goes on with the next step.
                        var childProcessExceptionThrownArgs = new ChildProcessExceptionThrownArgs(currentObject, ex);
                        OnProcessExceptionThrown(childProcessExceptionThrownArgs);
                    }
                }

                //On affiche que le traitement est fini
                currentChildProcess = null;
                // Cleared only after the loop, so progress handlers do not see a stale step once
                // the run has finished.
                currentProcessingObject = null;
                this.OnLog(LogEventType.Debug, "    " + Traduction.TradWord("Finished") + " : " + Environment.NewLine);
            }
        }
        /// <summary>
        /// base.OnCancel runs first; then the flag stops any further steps, and the running child
        /// is cancelled when its CanCancel allows it.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            this.acknowledged = true;

            if (currentChildProcess != null)
            {
                if (currentChildProcess.CanCancel)
                {
                    currentChildProcess.CancelProcess();
                }

            }
        }
    }

}
