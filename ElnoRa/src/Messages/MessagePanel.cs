/*
 * A WinForms panel that gathers messages from a set of checkers and lists them in a tree under two
 * group nodes, with the selected message's details shown in a label below. UpdateData raises
 * InitChecker to get the checker collection, clears old nodes, then runs each checker as a task
 * whose results go through an UpdateMessageCollectionEventArgs; that object's MessageAdded and
 * MessagesCleared events come back here to add or remove tree nodes. Checkers flagged LockDisplay
 * run first and the call waits for them while pumping the message loop; the other checkers then
 * run in the background. When those finish, the busy flag is cleared, the cursor restored and all
 * texts translated again.
 */
namespace ElnoRa.Messages
{
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;
    using ValvoNia;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using ZalneBex;
    using ZalneBex.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Represente un panneau de message.
    /// </summary>
    public partial class MessagePanel : SpUserControl, ICustomTradItem
    {
        #region Private Fields

        private CustomTradManager customTradManager;

        /// <summary>
        /// Set to true when the unlocked checkers of an update have completed; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool infoChecked;

        /// <summary>
        /// Set when UpdateData starts a run and cleared only in OnUnlockedTasksCompleted; while it
        /// is true, another UpdateData call replays the collected messages instead of starting a
        /// second run.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Messages from LockDisplay checkers that were shown in a message box during the current
        /// run; UpdateData replaces it with an empty list at the start of each run.
        /// </summary>
        private List<Message> messages;

        /// <summary>
        /// Last user and company IDs seen by UpdateData; when one of them differs, the cached
        /// checkers are dropped so InitChecker is raised again. Both start at -1.
        /// </summary>
        private Int32 currentUserId = -1;

        private Int32 currentCompanyId = -1;

        /// <summary>
        /// Checker collection returned through InitChecker, kept between updates until the user or
        /// company changes.
        /// </summary>
        private IMessageCheckers messageCheckers;

        private UpdateMessageCollectionEventHandler updateMessageCollection;

        private EventHandler messagesUpdated;

        private InitMessageCheckerCollectionEventHandler initChecker;

        private IContainer components;

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// Indique qu'il faut charger les messages.
        /// </summary>
        [Browsable(true), Category("SelbeRel"), Description("Indique qu'il faut charger les messages.")]
        public event UpdateMessageCollectionEventHandler UpdateMessageCollection
        {
            add
            {
                // Lock-free subscribe: combine the handler with the current delegate and store it
                // only if the field still holds that delegate; if another thread changed it first,
                // CompareExchange returns the newer value and the loop retries from it.
                UpdateMessageCollectionEventHandler a = updateMessageCollection;
                UpdateMessageCollectionEventHandler b;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref updateMessageCollection, (UpdateMessageCollectionEventHandler)Delegate.Combine(b, value), b);
                } while ((Object)a != (Object)b);
            }

            remove
            {
                // Same retry loop as add, but with Delegate.Remove, so a handler that is not
                // subscribed leaves the field unchanged.
                UpdateMessageCollectionEventHandler a = updateMessageCollection;
                UpdateMessageCollectionEventHandler b;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref updateMessageCollection, (UpdateMessageCollectionEventHandler)Delegate.Remove(b, value), b);
                } while ((Object)a != (Object)b);
            }
        }

        /// <summary>
        /// Indique une mise à jour des messages.
        /// </summary>
        [Browsable(true), Category("SelbeRel"), Description("Indique une mise à jour des messages.")]
        public event EventHandler MessagesUpdated
        {
            add
            {
                // Same lock-free CompareExchange retry pattern as the UpdateMessageCollection
                // accessors.
                EventHandler a = messagesUpdated;
                EventHandler b;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref messagesUpdated, (EventHandler)Delegate.Combine(b, value), b);
                } while ((Object)a != (Object)b);
            }

            remove
            {
                EventHandler a = messagesUpdated;
                EventHandler b;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref messagesUpdated, (EventHandler)Delegate.Remove(b, value), b);
                } while ((Object)a != (Object)b);
            }
        }

        /// <summary>
        /// Permet d'initialiser la liste des traitements à éffectuer.
        /// </summary>
        [Browsable(true), Category("SelbeRel"), Description("Permet d'initialiser la liste des traitements à éffectuer.")]
        public event InitMessageCheckerCollectionEventHandler InitChecker
        {
            add
            {
                // Same lock-free CompareExchange retry pattern as the UpdateMessageCollection
                // accessors.
                InitMessageCheckerCollectionEventHandler a = initChecker;
                InitMessageCheckerCollectionEventHandler b;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref initChecker, (InitMessageCheckerCollectionEventHandler)Delegate.Combine(b, value), b);
                } while ((Object)a != (Object)b);
            }

            remove
            {
                InitMessageCheckerCollectionEventHandler a = initChecker;
                InitMessageCheckerCollectionEventHandler b;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref initChecker, (InitMessageCheckerCollectionEventHandler)Delegate.Remove(b, value), b);
                } while ((Object)a != (Object)b);
            }
        }

        #endregion Public Events

        #region Public Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="MessagePanel"/>.
        /// </summary>
        public MessagePanel()
        {
            customTradManager = new CustomTradManager(this);
            // Double buffering is turned on before the child controls are built, to reduce flicker
            // while nodes are added and removed.
            DoubleBuffered = true;
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Indique si les messages sont chargées.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean InfoChecked
        {
            get { return infoChecked; }
        }

        /// <summary>
        /// Indque si le panel contien des message d'avertissement.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean HaveMessage
        {
            get
            {
                // Only direct children of the two group nodes are counted, so one message in
                // either group makes this true.
                return nodeWarnings.Nodes.Count > 0 || nodeAttentions.Nodes.Count > 0;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Met à jour les données.
        /// </summary>
        public void UpdateData(UpdateDataMode updateDataMode)
        {
            // Only one run at a time; isUpdating stays true until the unlocked checkers finish in
            // OnUnlockedTasksCompleted.
            if (!isUpdating)
            {
                messages = new List<Message>();
                tvMessages.Cursor = Cursors.WaitCursor;
                isUpdating = true;
                // The else-if records only one change per call: if user 5 becomes 6 and the
                // company also changes, this call stores only the user ID, so the next call sees
                // the company difference and drops the checkers again.
                if (currentUserId != CurrentUser.ID)
                {
                    messageCheckers = null;
                    currentUserId = CurrentUser.ID;
                }
                else if (currentCompanyId != CurrentCompany.ID)
                {
                    messageCheckers = null;
                    currentCompanyId = CurrentCompany.ID;
                }
                if (messageCheckers == null)
                {
                    // OnInitChecker returns null when nothing is subscribed to InitChecker;
                    // otherwise the handlers fill in MessageCheckers.
                    InitMessageCheckerCollectionEventArgs e = OnInitChecker();
                    messageCheckers = e.MessageCheckers;
                }
                // The args object is wired to this panel's MessageAdded and MessagesCleared
                // handlers, so every AddMessage call from a checker task turns into a tree node.
                UpdateMessageCollectionEventArgs messageCollectionArgs = CreateMessageCollectionArgs();
                try
                {
                    // In FullLoad mode the collection also supplies checker IDs that are passed to
                    // ClearMessages; in any other mode checkerIdToReload stays null.
                    string[] checkerIdToReload = null;
                    List<MessagePanelChecker> checkers = null;
                    if (messageCheckers != null)
                    {
                        checkers = messageCheckers.GetCheckers(updateDataMode);
                        if (updateDataMode == UpdateDataMode.FullLoad)
                        {
                            checkerIdToReload = messageCheckers.GetFullLoadCheckerIds();
                        }
                    }
                    // Clearing is requested before any checker task starts, so old nodes are
                    // removed before new ones arrive.
                    messageCollectionArgs.ClearMessages(checkerIdToReload);
                    if (checkers != null)
                    {
                        List<System.Threading.Tasks.Task> lockTasks = new List<System.Threading.Tasks.Task>();
                        List<MessagePanelChecker> lockedCheckers = new List<MessagePanelChecker>();
                        List<MessagePanelChecker> unlockCheckers = new List<MessagePanelChecker>();
                        // Checkers are split by LockDisplay: the locked ones must finish before
                        // this method goes on, the others run without being waited for.
                        foreach (MessagePanelChecker checker in checkers)
                        {
                            if (checker.LockDisplay)
                            {
                                lockedCheckers.Add(checker);
                            }
                            else
                            {
                                unlockCheckers.Add(checker);
                            }
                        }

                        foreach (MessagePanelChecker item in lockedCheckers)
                        {
                            MessagePanelChecker checker = item;
                            // Each task runs its checker, pushes every returned message into the
                            // shared args object, and returns the array so OnLockedTasksCompleted
                            // can read it from Result.
                            System.Threading.Tasks.Task<Message[]> task = new System.Threading.Tasks.Task<Message[]>(() =>
                            {
                                Message[] result = checker.InvokeAction();
                                if (result != null && result.Length > 0)
                                {
                                    Int32 index = 0;
                                    Message value = null;
                                    while (index < result.Length)
                                    {
                                        value = result[index];
                                        messageCollectionArgs.AddMessage(value);
                                        ++index;
                                    }
                                }
                                return result;
                            });
                            // lockedCheckers holds only LockDisplay checkers, so every task
                            // created in this loop goes into lockTasks.
                            if (checker.LockDisplay)
                            {
                                lockTasks.Add(task);
                            }
                            task.Start();
                        }
                        System.Action<System.Threading.Tasks.Task[]> lockAction = OnLockedTasksCompleted;

                        if (lockTasks.Count > 0)
                        {
                            // The continuation runs OnLockedTasksCompleted once all locked tasks
                            // end; Application.DoEvents keeps the window processing messages while
                            // this UI call spins until that continuation has completed.
                            var parentTask = System.Threading.Tasks.Task.Factory.ContinueWhenAll(lockTasks.ToArray(), lockAction);
                            while (!parentTask.IsCompleted)
                            {
                                Application.DoEvents();
                            }
                        }

                        // Unlocked checkers start only after the locked continuation has finished,
                        // and their completion is handled in OnUnlockedTasksCompleted.
                        List<System.Threading.Tasks.Task> unlockTasks = new List<System.Threading.Tasks.Task>();
                        foreach (MessagePanelChecker item in unlockCheckers)
                        {
                            MessagePanelChecker checker = item;
                            var task = new System.Threading.Tasks.Task(() =>
                            {
                                Message[] result = checker.InvokeAction();
                                if (result != null && result.Length > 0)
                                {
                                    Int32 index = 0;
                                    Message value = null;
                                    while (index < result.Length)
                                    {
                                        value = result[index];
                                        messageCollectionArgs.AddMessage(value);
                                        ++index;
                                    }
                                }
                            });
                            unlockTasks.Add(task);
                            task.Start();
                        }

                        System.Action<System.Threading.Tasks.Task[]> unLockAction = OnUnlockedTasksCompleted;
                        // This continuation is not awaited, so UpdateData can return while
                        // unlocked checkers are still adding messages.
                        System.Threading.Tasks.Task.Factory.ContinueWhenAll(unlockTasks.ToArray(), unLockAction);
                        // Every locked task has finished by this point, so this returns at once
                        // unless one of them faulted, in which case it throws AggregateException.
                        System.Threading.Tasks.Task.WaitAll(lockTasks.ToArray());
                    }
                }
                finally
                {
                    // The args object is disposed as soon as this method leaves, whether or not a
                    // checker step threw.
                    if (messageCollectionArgs != null)
                    {
                        ((IDisposable)messageCollectionArgs).Dispose();
                    }
                }
            }
            else
            {
                // During a run, a repeated call shows again, one message box each, the messages
                // already collected from locked checkers.
                if (messages != null)
                {
                    foreach (Message message in messages)
                    {
                        ShowMessage(message);
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Shows one message in a modal box. Only Attemption and Warning are accepted; any other
        /// type throws InvalidOperationException, and both accepted types use the Warning image.
        /// </summary>
        private void ShowMessage(Message message)
        {
            SP_Message_Image img = SP_Message_Image.Warning;
            MessageType msgTypes = message.MessageType;

            if (msgTypes == MessageType.Attemption || msgTypes == MessageType.Warning)
            {
                if (msgTypes == MessageType.Warning)
                {
                    img = SP_Message_Image.Warning;
                }
            }
            else
            {
                throw new InvalidOperationException();
            }

            ElnoRa.MessageBox.Show(message.GetDisplayDetails(), message.GetDisplayTitle(), img);
        }

        /// <summary>
        /// Removes message nodes from both groups, keeping the MessageNodes whose checker ID is in
        /// checkers. With checkers {"A"} and nodes from checkers A and B plus a plain node, the A
        /// node stays and the other two are removed and disposed; with null or empty checkers both
        /// groups are emptied entirely.
        /// </summary>
        private void ClearMessages(String[] checkers)
        {
            Boolean flag = true;
            Boolean flag2 = true;
            List<DevComponents.AdvTree.Node> list = null;
            List<DevComponents.AdvTree.Node> list2 = null;
            list2 = new List<DevComponents.AdvTree.Node>();
            list = new List<DevComponents.AdvTree.Node>();
            foreach (DevComponents.AdvTree.Node i in nodeAttentions.Nodes)
            {
                // Only MessageNodes whose checker ID is listed are kept; every other node goes
                // into the removal list.
                if (checkers != null && checkers.Length != 0)
                {
                    if (i is MessageNode)
                    {
                        MessageNode value2 = (MessageNode)i;
                        if (checkers.Contains<string>(value2.Message.MessagePanelCheckerId))
                        {
                            // Writes a console log line for each kept node.
                            Console.WriteLine(cp.eab(23578) + value2.Message);
                            flag = false;
                            continue;
                        }
                    }
                }
                list.Add(i);
            }
            // When nothing is kept the whole collection is cleared at once; otherwise the listed
            // nodes are removed one by one after the loop, so the collection is not changed while
            // it is being enumerated.
            if (flag)
            {
                nodeAttentions.Nodes.Clear();
            }
            else
            {
                foreach (DevComponents.AdvTree.Node i in list)
                {
                    nodeAttentions.Nodes.Remove(i);
                    i.Dispose();
                }
            }
            // Same keep-or-remove pass for the warnings group, with its own flag and list.
            foreach (DevComponents.AdvTree.Node i in nodeWarnings.Nodes)
            {
                if (checkers != null && checkers.Length != 0)
                {
                    if (i is MessageNode)
                    {
                        MessageNode value2 = (MessageNode)i;
                        if (checkers.Contains<string>(value2.Message.MessagePanelCheckerId))
                        {
                            Console.WriteLine(cp.eab(23578) + value2.Message);
                            flag2 = false;
                            continue;
                        }
                    }
                }
                list2.Add(i);
            }
            if (flag2)
            {
                nodeWarnings.Nodes.Clear();
            }
            else
            {
                foreach (DevComponents.AdvTree.Node i in list2)
                {
                    nodeWarnings.Nodes.Remove(i);
                    i.Dispose();
                }
            }
            // The root is rebuilt with exactly the two group nodes, attentions first, which drops
            // any other top-level node.
            tvMessages.Nodes.Clear();
            tvMessages.Nodes.Add(nodeAttentions);
            tvMessages.Nodes.Add(nodeWarnings);
        }

        /// <summary>
        /// Hides a group while it has no children, so empty headings are not shown.
        /// </summary>
        private void UpdateGroupsVisibility()
        {
            nodeWarnings.Visible = nodeWarnings.Nodes.Count > 0;
            nodeAttentions.Visible = nodeAttentions.Nodes.Count > 0;
            // The refresh button shares panelContent with the tree and sits over its top-right
            // corner, so it is brought back to the front after the tree changes.
            btnRefreshMessages.BringToFront();
        }

        /// <summary>
        /// Maps a message type to its group node; types other than Attemption and Warning throw
        /// InvalidOperationException.
        /// </summary>
        private DevComponents.AdvTree.Node GetGroupNode(MessageType type)
        {
            if (type == MessageType.Attemption)
            {
                return nodeAttentions;
            }
            else if (type == MessageType.Warning)
            {
                return nodeWarnings;
            }
            throw new InvalidOperationException();
        }

        private void TvMessages_SelectedIndexChanged(Object sender, EventArgs e)
        {
            UpdateDetails();
        }

        /// <summary>
        /// Fills the detail label from the selected node; a group node, no selection, or a message
        /// without DetailsMessage leaves the label empty.
        /// </summary>
        private void UpdateDetails()
        {
            MessageNode node = tvMessages.SelectedNode as MessageNode;
            if (node != null)
            {
                if (!String.IsNullOrEmpty(node.Message.DetailsMessage))
                {
                    // The formatted title comes first, followed by the display details.
                    String value = String.Format(cp.eab(17199), node.Message.GetDisplayTitle());
                    if (!String.IsNullOrEmpty(node.Message.DetailsMessage))
                    {
                        value += node.Message.GetDisplayDetails();
                    }
                    sclContent.Text = value;
                    return;
                }
            }
            sclContent.Text = String.Empty;
        }

        /// <summary>
        /// Each call builds a new args object wired to this panel's add and clear handlers.
        /// </summary>
        private UpdateMessageCollectionEventArgs CreateMessageCollectionArgs()
        {
            UpdateMessageCollectionEventArgs args = new UpdateMessageCollectionEventArgs();
            args.MessageAdded += new MessageEventHandler(MessageCollectionArgs_MessageAdded);
            args.MessagesCleared += new MessagesClearedEventHandler(MessageCollectionArgs_MessagesCleared);
            return args;
        }

        /// <summary>
        /// A refresh uses Diff mode, so no checker IDs are fetched and checkerIdToReload stays
        /// null.
        /// </summary>
        private void BtnRefreshMessages_Click(Object sender, EventArgs e)
        {
            UpdateData(UpdateDataMode.Diff);
        }

        /// <summary>
        /// Declenche l'évènement <see cref="InitChecker"/>.
        /// </summary>
        protected virtual InitMessageCheckerCollectionEventArgs OnInitChecker()
        {
            // Returns null when InitChecker has no subscriber; otherwise the same args instance
            // filled in by the handlers.
            InitMessageCheckerCollectionEventArgs e = null;

            // N'appel l'évènement que si il a des écouteur.
            if (initChecker != null)
            {
                e = new InitMessageCheckerCollectionEventArgs();
                // Déclenche l'évènement.
                initChecker(this, e);
            }

            return e;
        }

        /// <summary>
        /// Declenche l'évènement <see cref="UpdateMessageCollection"/>.
        /// </summary>
        protected virtual void OnUpdateMessageCollection(UpdateMessageCollectionEventArgs e)
        {
            // N'appel l'évènement que si il a des écouteur.
            if (updateMessageCollection != null)
            {
                // Déclenche l'évènement.
                updateMessageCollection(this, e);
            }
        }

        /// <summary>
        /// Déclanche l'événement <see cref="MessagesUpdated"/>.
        /// </summary>
        protected virtual void OnMessagesUpdated()
        {
            // N'appel l'évènement que si il a des écouteur.
            if (messagesUpdated != null)
            {
                // Déclenche l'évènement.
                messagesUpdated(this, new EventArgs());
            }
        }

        #endregion Private Methods

        #region ICustomTrad Membres

        Boolean ICustomTradItem.TradSubItems
        {
            get { return false; }
        }

        /// <summary>
        /// Sets both group headings from a format string and a translated word, refreshes each
        /// message node's text, translates the refresh tooltip and rebuilds the detail text for the
        /// current selection.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {
            nodeAttentions.Text = String.Format(cp.eab(17157), Traduction.TradWord(cp.eab(17325)));
            foreach (DevComponents.AdvTree.Node i in nodeAttentions.Nodes)
            {
                MessageNode node = i as MessageNode;
                if (node != null)
                {
                    node.UpdateText();
                }
            }
            nodeWarnings.Text = String.Format(cp.eab(17157), Traduction.TradWord(cp.eab(17307)));
            foreach (DevComponents.AdvTree.Node i in nodeWarnings.Nodes)
            {
                MessageNode node = i as MessageNode;
                if (node != null)
                {
                    node.UpdateText();
                }
            }
            btnRefreshMessages.Tooltip = Traduction.TradWord(cp.eab(17294));
            UpdateDetails();
        }

        #endregion ICustomTrad Membres

        #region IDisposable Membres

        /// <summary>
        /// Release the unmanaged resources used and optionally release the managed resoures.
        /// </summary>
        /// <param name="disposing">If set to true will release both managed and unmanaged resources; otherwise will only release the unmanaged resources.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Membres

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessagePanel));
            tvMessages = new SpTreeView();
            columnHeader = new DevComponents.AdvTree.ColumnHeader();
            nodeAttentions = new DevComponents.AdvTree.Node();
            nodeGroupStyle = new DevComponents.DotNetBar.ElementStyle();
            nodeWarnings = new DevComponents.AdvTree.Node();
            tnsDefault = new DevComponents.DotNetBar.ElementStyle();
            panelContent = new DevComponents.DotNetBar.PanelEx();
            btnRefreshMessages = new DevComponents.DotNetBar.ButtonX();
            splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            sclContent = new ScrollLabel();
            ((System.ComponentModel.ISupportInitialize)(tvMessages)).BeginInit();
            panelContent.SuspendLayout();
            SuspendLayout();
            // 
            // tvMessages
            // 
            tvMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            tvMessages.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            tvMessages.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            tvMessages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tvMessages.Columns.Add(columnHeader);
            tvMessages.ColumnsVisible = false;
            tvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            tvMessages.DragDropEnabled = false;
            tvMessages.DragDropNodeCopyEnabled = false;
            tvMessages.EnableMassageOverlay = false;
            tvMessages.EnableWaitAnim = false;
            tvMessages.ExpandLineColor = System.Drawing.Color.Black;
            tvMessages.ExpandNodeOnDoubleClick = true;
            tvMessages.ExpandWidth = 2;
            tvMessages.GridColumnLines = false;
            tvMessages.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            tvMessages.Location = new System.Drawing.Point(1, 1);
            tvMessages.Menu = null;
            tvMessages.MessageOverlay = "";
            tvMessages.Name = "tvMessages";
            tvMessages.NodeSpacing = 4;
            tvMessages.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            nodeAttentions,
            nodeWarnings});
            tvMessages.NodeStyle = tnsDefault;
            tvMessages.PathSeparator = cp.eab(17071);
            tvMessages.Size = new System.Drawing.Size(408, 160);
            tvMessages.Styles.Add(tnsDefault);
            tvMessages.Styles.Add(nodeGroupStyle);
            tvMessages.SuspendExpandChanging = false;
            tvMessages.TabIndex = 0;
            tvMessages.UnfocusedSelectedNodeTextcolor = null;
            tvMessages.SelectedIndexChanged += new System.EventHandler(TvMessages_SelectedIndexChanged);
            // 
            // columnHeader
            // 
            columnHeader.Name = "dgcSheetSteelName";
            columnHeader.StretchToFill = true;
            columnHeader.Text = "TextWithIcon";
            columnHeader.Width.Absolute = 150;
            // 
            // nodeAttentions
            // 
            nodeAttentions.Expanded = true;
            nodeAttentions.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            nodeAttentions.Image = ((System.Drawing.Image)(resources.GetObject("csh.Image")));
            nodeAttentions.Name = "nodeAttentions";
            nodeAttentions.NodesIndent = 20;
            nodeAttentions.Selectable = false;
            nodeAttentions.Style = nodeGroupStyle;
            nodeAttentions.Text = "Attentions";
            // 
            // nodeGroupStyle
            // 
            nodeGroupStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            nodeGroupStyle.Description = "nodeAttentions";
            nodeGroupStyle.MarginLeft = 2;
            nodeGroupStyle.MarginTop = 4;
            nodeGroupStyle.Name = "nodeAttentions";
            // 
            // nodeWarnings
            // 
            nodeWarnings.Expanded = true;
            nodeWarnings.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            nodeWarnings.Image = ((System.Drawing.Image)(resources.GetObject("csi.Image")));
            nodeWarnings.Name = "nodeWarnings";
            nodeWarnings.NodesIndent = 20;
            nodeWarnings.Selectable = false;
            nodeWarnings.Style = nodeGroupStyle;
            nodeWarnings.Text = "Warnings";
            // 
            // tnsDefault
            // 
            tnsDefault.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tnsDefault.Description = "tnsDefault";
            tnsDefault.Name = "tnsDefault";
            tnsDefault.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // panelContent
            // 
            panelContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelContent.Controls.Add(btnRefreshMessages);
            panelContent.Controls.Add(splitter);
            panelContent.Controls.Add(tvMessages);
            panelContent.Controls.Add(sclContent);
            panelContent.DisabledBackColor = System.Drawing.Color.Empty;
            panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            panelContent.Location = new System.Drawing.Point(10, 10);
            panelContent.Name = "panelEx1";
            panelContent.Padding = new System.Windows.Forms.Padding(1);
            panelContent.Size = new System.Drawing.Size(410, 263);
            panelContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelContent.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            panelContent.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            panelContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelContent.Style.GradientAngle = 90;
            panelContent.TabIndex = 2;
            // 
            // btnRefreshMessages
            // 
            btnRefreshMessages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnRefreshMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnRefreshMessages.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnRefreshMessages.Image = ((System.Drawing.Image)(resources.GetObject("cso.Image")));
            btnRefreshMessages.Location = new System.Drawing.Point(383, 3);
            btnRefreshMessages.Name = "btnRefreshMessages";
            btnRefreshMessages.Size = new System.Drawing.Size(24, 24);
            btnRefreshMessages.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnRefreshMessages.TabIndex = 0;
            btnRefreshMessages.Tooltip = "Rafraichir les messages";
            btnRefreshMessages.Click += new System.EventHandler(BtnRefreshMessages_Click);
            // 
            // splitter
            // 
            splitter.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            splitter.BackColor2 = System.Drawing.Color.FromArgb(204, 204, 204);
            splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitter.ExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            splitter.ExpandLineColor = System.Drawing.Color.Black;
            splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            splitter.ForeColor = System.Drawing.Color.Black;
            splitter.GripDarkColor = System.Drawing.Color.Black;
            splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            splitter.GripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            splitter.HotBackColor = System.Drawing.Color.FromArgb(0, 76, 151);
            splitter.HotBackColor2 = System.Drawing.Color.Empty;
            splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(204, 204, 204);
            splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            splitter.HotExpandLineColor = System.Drawing.Color.Black;
            splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(204, 204, 204);
            splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            splitter.HotGripLightColor = System.Drawing.Color.FromArgb(241, 241, 241);
            splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            splitter.Location = new System.Drawing.Point(1, 155);
            splitter.Name = "expandableSplitter1";
            splitter.Size = new System.Drawing.Size(408, 6);
            splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            splitter.TabIndex = 2;
            splitter.TabStop = false;
            // 
            // sclContent
            // 
            sclContent.CanvasColor = System.Drawing.SystemColors.Control;
            sclContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            sclContent.Dock = System.Windows.Forms.DockStyle.Bottom;
            sclContent.Location = new System.Drawing.Point(1, 161);
            sclContent.Name = "sclContent";
            sclContent.Size = new System.Drawing.Size(408, 101);
            sclContent.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            sclContent.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            sclContent.Style.BackColor = System.Drawing.Color.Transparent;
            sclContent.Style.BackColor2 = System.Drawing.Color.Transparent;
            sclContent.Style.BorderColor = System.Drawing.Color.Transparent;
            sclContent.Style.BorderColor2 = System.Drawing.Color.Transparent;
            sclContent.Style.Class = "tnsDefault";
            sclContent.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            sclContent.TabIndex = 1;
            // 
            // MessagePanel
            // 
            BackColor = System.Drawing.Color.White;
            Controls.Add(panelContent);
            Name = "GmMessagePanel";
            Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            Size = new System.Drawing.Size(430, 278);
            ((System.ComponentModel.ISupportInitialize)(tvMessages)).EndInit();
            panelContent.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Private Fields
        private SpTreeView tvMessages;
        private DevComponents.AdvTree.ColumnHeader columnHeader;
        private DevComponents.AdvTree.Node nodeAttentions;
        private DevComponents.AdvTree.Node nodeWarnings;
        private DevComponents.DotNetBar.ElementStyle tnsDefault;
        private ScrollLabel sclContent;
        private DevComponents.DotNetBar.PanelEx panelContent;
        private DevComponents.DotNetBar.ExpandableSplitter splitter;
        private DevComponents.DotNetBar.ElementStyle nodeGroupStyle;
        private DevComponents.DotNetBar.ButtonX btnRefreshMessages;

        #endregion Private Fields

        #region Private Methods

        /// <summary>
        /// Runs once all locked checker tasks have ended; reading Result rethrows if one of them
        /// faulted. Null results are skipped, and with no messages nothing is shown.
        /// </summary>
        private void OnLockedTasksCompleted(System.Threading.Tasks.Task[] tasks)
        {
            List<Message> messageList = new List<Message>();
            Int32 index = 0;
            Message[] result = null;
            while (index < tasks.Length)
            {
                result = ((System.Threading.Tasks.Task<Message[]>)tasks[index]).Result;
                if (result != null)
                {
                    messageList.AddRange(result);
                }
                ++index;
            }
            if (messageList.Count > 0)
            {
                // In technical debug mode the collected messages are neither stored nor shown in
                // message boxes; they still reach the tree through AddMessage.
                if (!Variables.IsModeDebugTech)
                {
                    // Each message is added to messages before its box is shown, so a replay by
                    // UpdateData during this run includes it.
                    MultiThreading.InvokeMethod(tvMessages, () =>
                    {
                        foreach (Message message in messageList)
                        {
                            messages.Add(message);
                            ShowMessage(message);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Ends the run: clears the busy flag, marks messages as loaded, resets the tree cursor
        /// through MultiThreading.InvokeMethod and translates all texts again.
        /// </summary>
        private void OnUnlockedTasksCompleted(System.Threading.Tasks.Task[] tasks)
        {
            isUpdating = false;
            infoChecked = true;
            MultiThreading.InvokeMethod(tvMessages, new MethodInvoker(ResetCursor));
            ((ICustomTradItem)this).DoTrad();
        }

        private void ResetCursor()
        {
            tvMessages.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Called from checker task threads; null messages are ignored, and the node is added
        /// inside MultiThreading.InvokeMethod on tvMessages.
        /// </summary>
        private void MessageCollectionArgs_MessageAdded(Object sender, MessageEventArgs e)
        {
            if (e.Message != null)
            {
                Console.WriteLine(cp.eab(16409) + e.Message);
                MultiThreading.InvokeMethod(tvMessages, () =>
                {
                    // The group comes from GetGroupNode, so a message type other than Attemption
                    // or Warning throws inside this delegate.
                    GetGroupNode(e.Message.MessageType).Nodes.Add(new MessageNode(e.Message));
                    UpdateGroupsVisibility();
                    OnMessagesUpdated();
                });
            }
        }

        /// <summary>
        /// The IDs in MessageIdsToKeep select which nodes ClearMessages keeps; the group visibility
        /// and the MessagesUpdated event follow the change.
        /// </summary>
        private void MessageCollectionArgs_MessagesCleared(Object sender, MessagesClearedEventArgs e)
        {
            MultiThreading.InvokeMethod(tvMessages, () =>
            {
                // BeginUpdate and EndUpdate bracket the removals so the tree is redrawn once
                // rather than after each removed node.
                tvMessages.BeginUpdate();
                ClearMessages(e.MessageIdsToKeep);
                UpdateGroupsVisibility();
                tvMessages.EndUpdate();
                OnMessagesUpdated();
            });
        }
        #endregion Private Methods
    }
}
