/*
 * Runs a data-check window: it loads checker classes from a plug-in assembly into a categorised
 * checkbox tree, then runs Analyze or Fix on each checked class in turn on background tasks and
 * shows their events in a grouped log list. A button click goes to PerformProcess, which starts an
 * outer task that runs one inner task per selected type; each inner task creates the process,
 * subscribes to its events and releases it afterwards. Worker events reach the UI through
 * InvokeIfNot, while ordinary log lines are buffered in m_queue and added in batches by LogOut. In
 * fix mode the window pre-checks the FixTechno type and clicks Fix by itself once loaded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base;
using Jalvavel.Processes;
using Log = ValvoNia.Base.Log;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Param = NormeLin.Base.Param;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Gestion de la fenêtre du contrôle de base de données
    /// </summary>
    public sealed class FormDataCheckerManager : FormStandardManager<FormDataChecker>
    {

        #region Attributs

        /// <summary>
        /// Set by Initialize and given to every category node that CreateProcessProperty builds, so
        /// Initialize must run before LoadProcesses.
        /// </summary>
        private ElementStyle m_categoryElementStyle;
        private ElementStyle m_propertyElementStyle;

        /// <summary>
        /// Log group of the process now running, created on each Started event; every later log
        /// line is put in it, so lines land under the header of their own process.
        /// </summary>
        private ListViewGroup m_currentGroup;
        private Task m_initializeTask;
        /// <summary>
        /// Inner task of the type currently running; the outer loop waits on it with the
        /// cancellation token.
        /// </summary>
        private Task m_processTask;
        /// <summary>
        /// A new source is made on each PerformProcess run; cancelling it stops the outer loop's
        /// wait and leads to CancelProcess on m_currentProcess.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;
        /// <summary>
        /// Written by Analyze or Fix on the worker thread and read by the outer loop when a wait is
        /// cancelled, so cancellation reaches the process that is running at that moment.
        /// </summary>
        private IDataCheckerProcess m_currentProcess;
        /// <summary>
        /// Log lines built on worker threads wait here until LogOut moves them into the list on the
        /// UI thread; it is created lazily by LogMessage and replaced by BeforeClose.
        /// </summary>
        private ConcurrentQueue<ListViewItem> m_queue;

        /// <summary>
        /// Read once from the list on the UI thread, so that LogMessage can build fonts on worker
        /// threads without reading a control property there.
        /// </summary>
        private readonly System.Drawing.Font m_logFont;


        /// <summary>
        /// When true, the FixTechno process is pre-checked while loading and Fix is clicked
        /// automatically after opening.
        /// </summary>
        private bool m_fixTechno = false;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur surchargé de base
        /// </summary>
        public FormDataCheckerManager()
        {
            // Form is already available here, so the log font is captured as soon as the manager
            // is created.
            m_logFont = this.Form.lvwLog.Font;
        }

        /// <summary>
        /// Constructeur surchargé
        /// </summary>
        /// <param name="fixTechno">
        /// True pour retirer cette erreur
        /// </param>
        public FormDataCheckerManager(bool fixTechno)
        {
            m_logFont = this.Form.lvwLog.Font;
            m_fixTechno = fixTechno;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Cancels any running work and swaps in an empty queue, so pending lines are dropped. In fix
        /// mode it then hides the registry warning on the parent ribbon form and resets its tag;
        /// any failure there is swallowed.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();

            if (m_cancellationTokenSource != null)
                m_cancellationTokenSource.Cancel();

            // A new, empty queue replaces the old one instead of being drained, so any lines still
            // queued are never shown; lines that workers enqueue later go to the new queue.
            m_queue = new ConcurrentQueue<ListViewItem>();
            
            this.Form.lvwLog.Clear();

            if (this.m_fixTechno == true)
            {
                try
                {
                    (this.Form.Parent.Parent as SpFormRibbonDroit).lbWarningSPRegistry.Visible = false;
                    (this.Form.Parent.Parent as SpFormRibbonDroit).lbWarningSPRegistry.Tag = false;
                }
                catch (Exception ex)
                {
                }
            }

        }
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each handler attached here is detached in UnhandleEvents, so the two lists must stay
            // in step.
            this.Form.tvSelection.AfterCheck += TvSelectionOnAfterCheck;
            this.Form.lvwLog.Resize += OnlvwLogResize;
            this.Form.tvSelection.NodeDoubleClick += TvSelectionOnNodeDoubleClick;
            this.Form.btnAnalyze.Click += BtnAnalyzeOnClick;
            this.Form.btnFix.Click += BtnFixOnClick;
        }



        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnAnalyze.Click -= BtnAnalyzeOnClick;
            this.Form.lvwLog.Resize -= OnlvwLogResize;
            this.Form.tvSelection.NodeDoubleClick -= TvSelectionOnNodeDoubleClick;
            this.Form.btnFix.Click -= BtnFixOnClick;
            this.Form.tvSelection.AfterCheck -= TvSelectionOnAfterCheck;

        }

        protected override void Initialize()
        {
            base.Initialize();

            // The bar stays hidden until PerformProcess shows it for a run.
            this.Form.checkerProgressBar.Value = 0;
            this.Form.checkerProgressBar.Visible = false;

            // Both buttons stay disabled until TvSelectionOnAfterCheck sees at least one checked
            // node.
            this.Form.btnAnalyze.Enabled = false;
            this.Form.btnFix.Enabled = false;

            this.Form.lvwLog.Items.Clear();

            //Suppression des styles d'origine permettant de
            //personnaliser totalement le TreeView.

            this.Form.tvSelection.Styles.Clear();

            // After the clear, the tree holds only these two styles: the property style is the
            // default for every node, and the category style is assigned only to category nodes.
            this.m_propertyElementStyle = ValvoNia.UI.Variables.PropertyElementStyle.Copy();
            this.Form.tvSelection.Styles.Add(this.m_propertyElementStyle);

            this.m_categoryElementStyle = ValvoNia.UI.Variables.CategoryElementStyle.Copy();
            this.Form.tvSelection.Styles.Add(this.m_categoryElementStyle);

            this.Form.tvSelection.NodeStyle = this.m_propertyElementStyle;
        }

        #endregion

        #region Public Methods

        public override void Load()
        {
            base.Load();

            // Fills the tree from the plug-in assembly; Initialize has already cleared the tree
            // styles and set the category style that these nodes use.
            this.LoadProcesses();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            if (this.m_fixTechno == true)
            {
                // BeginInvoke queues the click behind the messages already pending, so Fix is
                // raised after the form has finished opening and not during AfterOpenAndNew.
                this.Form.BeginInvoke(new Action(this.OnFormLoad));
            }
        }

        private void BtnAnalyzeOnClick(object sender, EventArgs eventArgs)
        {
            PerformProcess(this.Analyze);
        }

        private void BtnFixOnClick(object sender, EventArgs eventArgs)
        {
            PerformProcess(this.Fix);
        }

        private void OnlvwLogResize(object sender, EventArgs eventArgs)
        {
            // The log has one column, kept as wide as the list so that messages are not cut short.
            this.Form.chLogMessage.Width = this.Form.lvwLog.Width;
        }

        private void TvSelectionOnAfterCheck(object sender, AdvTreeCellEventArgs e)
        {

            // Both buttons follow whether any node is checked; Fix can then be turned off again
            // below.
            this.Form.btnAnalyze.Enabled = this.Form.tvSelection.CheckedNodes.Count > 0;
            this.Form.btnFix.Enabled = this.Form.tvSelection.CheckedNodes.Count > 0;

            if (this.Form.btnFix.Enabled)
            {
                //Le bouton réparation est désactivé si aucun des processus sélectionnés
                //ne permet la réparation.
                if (this.Form.tvSelection.CheckedNodes.All(node => ApplicationProcessTools.GetDescription((Type)node.Tag).CanFix == false))
                {
                    this.Form.btnFix.Enabled = false;
                }
            }
        }

        private void TvSelectionOnNodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only process nodes show a checkbox, so double-clicking a category header does
                // nothing.
                if (e.Node.CheckBoxVisible)
                {
                    e.Node.Checked = !e.Node.Checked;
                }
            }
        }

        #endregion



        #region IDataChecker

        /// <summary>
        /// Runs the action on the UI thread and blocks the calling worker until it finishes; when
        /// the form is gone or being disposed, the action is silently skipped, so late events from
        /// a worker don't touch a dead form.
        /// </summary>
        private void InvokeIfNot(Action action)
        {
            if (this.Form != null)
            {
                if (this.Form.Disposing == false && this.Form.IsDisposed == false)
                {
                    this.Form.Invoke(new MethodInvoker(action));
                }
            }
        }

        private void ProcessAborted(object sender, AbortedEventArgs e)
        {
            // Goes through the queue like other log lines; OnProcessFinished, subscribed after
            // this handler, then flushes it.
            this.LogException(e.Exception);
        }

        private void ProcessCancelled(object sender, CancelledEventArgs e)
        {
            // Added straight to the list, not queued. OnProcessFinished is subscribed to Cancelled
            // before this handler, so pending queued lines are flushed first and appear above this
            // red line.
            InvokeIfNot(() =>
            {
                ListViewItem item = this.Form.lvwLog.Items.Add(e.StatusText);

                item.ForeColor = Color.Red;
                item.Font = new Font(this.Form.lvwLog.Font, FontStyle.Bold);
                item.Group = this.m_currentGroup;
                item.EnsureVisible();
            });
        }

        private void ProcessCompleted(object sender, CompletedEventArgs e)
        {
            // As with cancellation, OnProcessFinished runs first and flushes the queue, so the
            // green result line follows all of the process's log lines.
            InvokeIfNot(() =>
            {
                ListViewItem item = this.Form.lvwLog.Items.Add(e.StatusText);
                item.ForeColor = Color.DarkGreen;

                item.Font = new Font(this.Form.lvwLog.Font, FontStyle.Bold);
                item.Group = this.m_currentGroup;
                item.EnsureVisible();
                // An empty line in the same group separates this process's output from the next
                // process.
                this.Form.lvwLog.Items.Add(string.Empty).Group = this.m_currentGroup;
            });
        }

        private void ProcessInitialized(object sender, InitializedEventArgs e)
        {
            InvokeIfNot(() =>
            {
                // Added directly, so initialisation messages bypass the batching queue and appear
                // at once.
                ListViewItem item = this.Form.lvwLog.Items.Add(e.StatusText);

                item.ForeColor = SystemColors.ControlText;
                item.Font = new Font(this.Form.lvwLog.Font, FontStyle.Regular);
                item.Group = this.m_currentGroup;
            });
        }

        private void ProcessInitializing(object sender, InitializingEventArgs e)
        {
            InvokeIfNot(() =>
            {
                ListViewItem item = this.Form.lvwLog.Items.Add(e.StatusText);
                item.ForeColor = SystemColors.ControlText;


                item.Font = new Font(this.Form.lvwLog.Font, FontStyle.Regular);
                item.Group = this.m_currentGroup;
            });
        }

        private void ProcessLog(object sender, LogEventArgs e)
        {
            // Queued, and shown only when 50 lines are waiting or when the event asks to force a
            // refresh.
            LogMessage(e.Message, GetMessageColor(e.Type), FontStyle.Regular, e.ForceRefresh);
        }

        private void ProcessProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            InvokeIfNot(() =>
            {
                int percent = e.Percent;

                // Negative percentages are shown as 0; for example, -5 gives "0%" and a bar value
                // of 0.
                if (percent < 0)
                    percent = 0;

                this.Form.checkerProgressBar.Text = string.Concat(percent.ToString(), "%");
                this.Form.checkerProgressBar.Value = percent;
                // Scrolls to the newest line on every progress step, so the log follows the work.
                this.Form.lvwLog.EnsureVisible(this.Form.lvwLog.Items.Count - 1);
            });
        }

        private void ProcessStarted(object sender, StartedEventArgs e)
        {
            InvokeIfNot(() =>
            {
                // Creates a new group headed by the status text; every line logged afterwards goes
                // into it until the next process starts.
                this.m_currentGroup = this.Form.lvwLog.Groups.Add(null, e.StatusText);

            });
        }

        private void ProcessWorking(object sender, WorkingEventArgs e)
        {
            // LogOut(1) flushes as soon as the queue holds one line, which is already true after
            // this enqueue, so the working status is shown at once with everything queued before
            // it.
            LogMessage(e.StatusText, Color.DarkGreen, FontStyle.Bold);
            LogOut(1);
        }

        private void OnProcessFinished(object sender, EventArgs e)
        {
            // A limit of 0 always passes the Count check, so the queue is fully drained at the end
            // of every process.
            LogOut(0);
        }

        private Color GetMessageColor(LogEventType eventType)
        {
            // Only Error, Information and FinalResult get their own colours; every other level,
            // including unlisted ones through default, uses the normal text colour.
            switch (eventType)
            {
                case LogEventType.Comment:
                    return SystemColors.ControlText;
                case LogEventType.EighthLevel:
                    return SystemColors.ControlText;
                case LogEventType.Error:
                    return Color.Red;
                // Exception is another name of Error (108): the Error case colours it.
                case LogEventType.FifthLevel:
                    return SystemColors.ControlText;
                case LogEventType.FinalResult:
                    return Color.DarkGreen;
                case LogEventType.FirstLevel:
                    return SystemColors.ControlText;
                case LogEventType.Information:
                    return Color.OrangeRed;
                default:
                    return SystemColors.ControlText;
            }
        }

        #endregion



        private void EnableInput()
        {
            // Enables or disables the whole button bar at once, so no run can start while one is
            // in progress.
            this.Form.barButtons.Enabled = true;
        }

        private void DisableInput()
        {
            this.Form.barButtons.Enabled = false;
        }

        /// <summary>
        /// Traiter les exceptions remontées
        /// </summary>
        /// <param name="ex">
        /// L'exception
        /// </param>
        private void LogException(Exception ex)
        {
            this.LogMessage(ex.Message, Color.Red, FontStyle.Bold);
        }

        private void LogMessage(string message,
            Color color,
            FontStyle fontstyle,
            bool forceRefresh = false)
        {
            // Created lazily, because worker events can log before any close has made a queue.
            if (this.m_queue == null)
            {
                this.m_queue = new ConcurrentQueue<ListViewItem>();
            }

            ListViewItem item = new ListViewItem(message);

            item.ForeColor = color;
            // The group is read when the line is created, so a line keeps the group of the process
            // that was running then, even if it is shown later.
            item.Group = this.m_currentGroup;

            item.Font = new Font(m_logFont, fontstyle);
            this.m_queue.Enqueue(item);
            //Si on veut placer un message de résultat final, on force le refresh du log.
            if (forceRefresh)
            {
                LogOut(0);
            }
            else
            {
                //Dans le cas d'un message standard, nous ne le sortons que lorsqu'on arrive à 50 messages
                //dans la queue.
                LogOut(50);
            }
        }


        /// <summary>
        /// Crée le processus et s'abonne à ses événements
        /// </summary>
        private IDataCheckerProcess CreateProcess(Type processType)
        {
            // The type needs a public parameterless constructor; both the finished handlers and
            // the display handlers are attached to Aborted, Cancelled and Completed, and their
            // order sets the order of lines in the log.
            IDataCheckerProcess process = (IDataCheckerProcess)Activator.CreateInstance(processType);

            if (process != null)
            {
                process.Aborted += ProcessAborted;
                process.Aborted += OnProcessFinished;
                process.Cancelled += OnProcessFinished;
                process.Completed += OnProcessFinished;
                process.Cancelled += ProcessCancelled;
                process.Completed += ProcessCompleted;
                process.Initialized += ProcessInitialized;
                process.Initializing += ProcessInitializing;
                process.Log += ProcessLog;
                process.ProgressChanged += ProcessProgressChanged;
                process.Started += ProcessStarted;
                process.Working += ProcessWorking;
            }

            return process;
        }

        /// <summary>
        /// Désactiver les processus
        /// </summary>
        /// <param name="process">
        /// les processus sélèctionnés
        /// </param>
        private void ReleaseProcess(IDataCheckerProcess process)
        {
            if (process != null)
            {
                // Detaches every handler that CreateProcess attached, so a disposed process no
                // longer reaches this form, then disposes the process.
                process.Aborted -= ProcessAborted;
                process.Cancelled -= ProcessCancelled;
                process.Completed -= ProcessCompleted;
                process.Initialized -= ProcessInitialized;
                process.Initializing -= ProcessInitializing;

                process.Log -= ProcessLog;
                process.ProgressChanged -= ProcessProgressChanged;
                process.Started -= ProcessStarted;
                process.Working -= ProcessWorking;

                process.Completed -= OnProcessFinished;
                process.Cancelled -= OnProcessFinished;
                process.Aborted -= OnProcessFinished;

                process.Dispose();

                process = null;
            }
        }


        private List<Type> GetSelectedItems()
        {
            List<Type> processes = new List<Type>();

            foreach (Node node in this.Form.tvSelection.CheckedNodes)
            {
                // A node is kept only if it is checked and carries a process Type, which leaves
                // out category nodes.
                if (node.Checked)
                {
                    if (node.Tag is Type)
                    {
                        processes.Add((Type)node.Tag);
                    }
                }
            }
            return processes;
        }

        private void PerformProcess(Action<Type> action)
        {
            try
            {
                // Input is disabled before the checks below; the continuation at the end of the
                // run enables it again.
                this.DisableInput();

                List<Type> processes = GetSelectedItems();

                if (processes.Count <= 0)
                {
                    return;
                }

                // A new source for each run, so a cancellation from an earlier run does not affect
                // this one.
                this.m_cancellationTokenSource = new CancellationTokenSource();

                this.Form.checkerProgressBar.Value = 0;
                this.Form.checkerProgressBar.Visible = true;

                this.Form.lvwLog.Items.Clear();

                // Cleared so that lines logged before the first Started event of this run have no
                // group.
                this.m_currentGroup = null;

               
                // The outer task runs the selected types one after another; each waits for its own
                // inner task, so processes never overlap and m_currentProcess always points to the
                // running one.
                this.m_initializeTask = Task.Factory.StartNew(() =>
                {
                    foreach (var dataCheckerProcessType in processes)
                    {
                        try
                        {
                            this.m_processTask = Task.Factory.StartNew(() => action(dataCheckerProcessType));

                            // Waiting with the token lets a cancel return at once with
                            // OperationCanceledException, even while the inner task keeps running.
                            this.m_processTask.Wait(this.m_cancellationTokenSource.Token);
                        }
                        catch (OperationCanceledException)
                        {
                            if (this.m_currentProcess != null)
                            {
                                // A cancelled wait only stops the waiting; the running process is
                                // told to stop here, and the loop then moves on to the next type.
                                this.m_currentProcess.CancelProcess();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors thrown by one process are logged and the loop goes on with
                            // the next selected type.
                            this.LogException(ex);
                        }
                        finally
                        {
                            // A task may only be disposed once it has completed, so one that is
                            // still running after a cancel is left alone.
                            if (this.m_processTask != null && this.m_processTask.IsCompleted)
                            {
                                this.m_processTask.Dispose();
                            }
                        }
                    }
                }, this.m_cancellationTokenSource.Token).ContinueWith(task =>
                {
                    // The continuation is scheduled with the context captured on the UI thread
                    // when the button is clicked, so re-enabling the bar runs on the UI thread.
                    this.EnableInput();

                    if (task != null)
                    {
                        task.Dispose();
                    }
                }, this.m_cancellationTokenSource.Token,
                    TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Runs on the inner worker task. An unnamed thread is named after the process, which shows up in
        /// debuggers and thread-based logs.
        /// </summary>
        private void Analyze(Type type)
        {
            //Lance l'analyse du processus en une tâche enfant
            m_currentProcess = CreateProcess(type);

            // Runs on the inner worker task; Thread.Name can be set only once, hence the null
            // check on reused pool threads.
            if (m_currentProcess != null)
            {
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = m_currentProcess.Name;
                try
                {
                    m_currentProcess.Analyze();
                }
                finally
                {
                    // Releasing in finally unhooks and disposes the process even when Analyze
                    // throws, and the exception still reaches the outer loop, which logs it.
                    ReleaseProcess(m_currentProcess);
                }
            }
        }

        private void Fix(Type type)
        {
            // Same path as Analyze, but calls Fix; the thread is named only when it has no name
            // yet.
            this.m_currentProcess = this.CreateProcess(type);

            if (this.m_currentProcess != null)
            {
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = this.m_currentProcess.Name;
                try
                {
                    this.m_currentProcess.Fix();
                }
                finally
                {
                    // Always releases the process, including when Fix throws or is cancelled.
                    ReleaseProcess(m_currentProcess);
                }
            }
        }

        private void LoadProcesses()
        {
            // Checkers are looked up only in this assembly next to the executable; if the file is
            // missing, the tree stays empty.
            string assemblyPath = Path.Combine(ValvoNia.Base.Variables.ExecutableFolder, "Jalvavel.Processes.DataChecker.dll");

            if (File.Exists(assemblyPath))
            {
                Assembly dataCheckerAssembly = Assembly.LoadFrom(assemblyPath);

                if (dataCheckerAssembly != null)
                {
                    Type[] types = dataCheckerAssembly.GetTypes();
                    int typeIndex = 0;

                    while (typeIndex < types.Length)
                    {
                        //Traitement des types trouvés dans l'assembly
                        Type type = types[typeIndex];

                        if (type.IsClass)
                        {
                            // Only concrete classes that implement IDataCheckerProcess become tree
                            // entries; CreateProcessProperty can still skip them.
                            if (type.GetInterface(typeof(IDataCheckerProcess).FullName) != null)
                            {
                                Log.WriteLog(LogEventType.FifthLevel, "Inspection de la classe " + type.Name + "...", "", "");
                                this.CreateProcessProperty(type);
                            }
                        }

                        typeIndex = typeIndex + 1;
                    }

                    // The categories are sorted first, then the processes inside each category.
                    this.Form.tvSelection.Nodes.Sort();

                    foreach (Node node in this.Form.tvSelection.Nodes)
                    {
                        node.Nodes.Sort();
                    }
                }
            }
        }

        private void CreateProcessProperty(Type processType)
        {
            string categoryName = null;
            Node categoryNode = null;

            //Récupère les attributs indiquant les processus à utiliser
            ApplicationProcessDescriptionAttribute attributeDescription =
                ApplicationProcessTools.GetDescription(processType);

            // A type is shown only if it has a description that is enabled and valid, and, when a
            // parameter is named, the company's value for that parameter equals the expected value
            // when both are compared as strings; otherwise the method returns without adding a
            // node.
            if (attributeDescription != null)
            {
                if (attributeDescription.Enabled == true)
                {
                    if (ApplicationProcessTools.IsValid(processType) == true)
                    {
                        if (attributeDescription.HasParam() == true)
                        {
                            if (Param.Param_Factory.ValeurParam(CurrentCompany.ID, attributeDescription.ParamName)
                                .ToStringValue(string.Empty) != attributeDescription.ParamValue.ToStringValue(string.Empty))
                                return;
                        }

                        Node propertyNode = new Node(Traduction.TradWord(attributeDescription.DisplayName));

                        // The Type kept in Tag is what GetSelectedItems returns and what the
                        // process is later created from.
                        propertyNode.Name = processType.FullName;
                        propertyNode.Tag = processType;
                        propertyNode.CheckBoxVisible = true;

                        // The prefixed name finds an existing category node, so every process of
                        // one category goes under a single node; for example, category "Index"
                        // gives the node name "CategoryIndex".
                        categoryName = "Category" + attributeDescription.Category;

                        categoryNode = this.Form.tvSelection.FindNodeByName(categoryName);


                        if (categoryNode == null)
                        {
                            categoryNode = new Node(Traduction.TradWord(attributeDescription.Category));
                            categoryNode.Expanded = true;
                            categoryNode.Style = this.m_categoryElementStyle;
                            categoryNode.ExpandVisibility = eNodeExpandVisibility.Auto;
                            categoryNode.Selectable = false;

                            categoryNode.Name = categoryName;
                            categoryNode.FullRowBackground = true;

                            this.Form.tvSelection.Nodes.Add(categoryNode);
                        }

                        categoryNode.Nodes.Add(propertyNode);


                        if (m_fixTechno)
                        {
                            // Matched by the short class name, so in fix mode any selected type
                            // named FixTechno starts checked.
                            if (processType.Name == "FixTechno")
                            {
                                propertyNode.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        private void LogOut(int queueLimit = 50)
        {
            //Identifier le moment ou nous pouvons sortir le queue
            if (this.m_queue != null &&
                this.m_queue.Count >= queueLimit)
            {
                // Draining happens on the UI thread; Count >= queueLimit decides when, so 0 always
                // flushes and 50 waits for a batch.
                InvokeIfNot(OnQueueItems);
            }
        }

        private void OnFormLoad()
        {
            // Raises the Fix click as if the user had pressed it, which runs Fix on the nodes that
            // CreateProcessProperty pre-checked.
            this.Form.btnFix.RaiseClick();
        }

        private void OnQueueItems()
        {
            List<ListViewItem> collection = new List<ListViewItem>();

            // Dequeues until the queue is empty, then adds all the lines in one AddRange, which
            // keeps the list from redrawing once per line.
            while(true)
            {
                ListViewItem item;

                if (!m_queue.TryDequeue(out item))
                    break;

                collection.Add(item);
            }

            this.Form.lvwLog.Items.AddRange(collection.ToArray());
        }
    }
}
