/*
 * Provides a panel that shows a host-filled tree of comparison nodes under a toolbar and a title,
 * and lets the user filter, expand and choose between accepting and rejecting. The constructor
 * builds the layout, removes the placeholder node and wires the toolbar clicks through
 * HandleEvents. Dispose detaches them through UnhandleEvents. The show-changes click toggles
 * btnDiff.Checked, walks each top-level SpCompareNode to set visibility from that flag and then
 * raises AfterDiffClick. FocusDifferences walks the same nodes to expand changed branches. Accept
 * and reject keep their two buttons opposite and raise their own events without catching
 * exceptions, while the diff, expand and collapse handlers log the click and show any exception in
 * a message box.
 */
namespace Jalvavel.Forms.Plm.Nesting {
    using DevComponents.AdvTree;
    using ElnoRa;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Manual-check panel with a toolbar (expand, collapse, show changes, accept, reject) above a
    /// title label and a tree of SpCompareNode items. Accept and reject only flip button states and
    /// raise events. The host decides what they mean.
    /// </summary>
    public class TvMefManualChecking : ValvoNia.UI.SpUserControl {

        /// <summary>
        /// Starts false and becomes true the first time Dispose runs UnhandleEvents, which keeps
        /// the click handlers from being detached twice.
        /// </summary>
        private bool eventsUnhandled;

        /// <summary>
        /// Backing delegate for AfterDiffClick. It is null while nobody is subscribed, which is why
        /// the raise in BtnDiff_Click checks it first.
        /// </summary>
        private System.EventHandler afterDiffClick;

        /// <summary>
        /// Backing delegate for RejectChanges. It is null when there are no subscribers.
        /// </summary>
        private System.EventHandler rejectChanges;

        /// <summary>
        /// Backing delegate for AcceptChanges. It is null when there are no subscribers.
        /// </summary>
        private System.EventHandler acceptChanges;

        /// <summary>
        /// Owns ilNodes, which is created with this container, and is disposed only on the
        /// disposing path of Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected DevComponents.DotNetBar.Bar barComparaison;

        protected DevComponents.DotNetBar.ButtonItem btnExpand;

        protected DevComponents.DotNetBar.ButtonItem btnCollapse;

        /// <summary>
        /// Its Checked state is the show-changes filter. It starts unchecked, and while it is
        /// checked UpdateDiffVisibility hides unchanged leaves.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem btnDiff;

        protected DevComponents.DotNetBar.ElementStyle elementStyle1;

        private Panel panel1;

        protected DevComponents.DotNetBar.LabelX lblTitle;

        /// <summary>
        /// Only the SpCompareNode items among its top-level nodes are walked by BtnDiff_Click and
        /// FocusDifferences, and any other nodes are left as they are.
        /// </summary>
        protected SpTreeView advTree;

        internal ImageList ilNodes;

        /// <summary>
        /// Placeholder from the designer. The constructor clears it from the tree right after
        /// InitializeComponent.
        /// </summary>
        private Node node1;

        /// <summary>
        /// Starts checked, while btnRejectChanges starts unchecked. The click handlers keep the two
        /// opposite.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem btnAcceptChanges;

        protected DevComponents.DotNetBar.ButtonItem btnRejectChanges;

        /// <summary>
        /// Reads and writes the title label directly. Its starting text comes from
        /// InitializeComponent.
        /// </summary>
        public string HeaderText {
            get {
                return this.lblTitle.Text;
            }
            set {
                this.lblTitle.Text = value;
            }
        }

        /// <summary>
        /// Returns the tree itself rather than a copy, so the host adds its SpCompareNode items and
        /// changes tree settings through it.
        /// </summary>
        public SpTreeView AdvTree {
            get {
                return this.advTree;
            }
        }

        /// <summary>
        /// Se genera al pulsar el botón de mostrar cambios.
        /// </summary>
        public event System.EventHandler AfterDiffClick {
            // This is a lock-free add. It retries Combine until no other thread has replaced the
            // delegate between the read and the exchange, so concurrent subscriptions are never
            // lost. Every accessor below uses the same pattern.
            add {
                System.EventHandler handler;
                // objA holds the last delegate seen. If CompareExchange returns a different one,
                // another thread changed the field, and the loop retries from that newer value.
                System.EventHandler objA = this.afterDiffClick;
                do {
                    handler = objA;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(handler, value);
                    objA = System.Threading.Interlocked.CompareExchange(ref this.afterDiffClick, value2, handler);
                } while ((object)objA != (object)handler);
            }
            remove {
                System.EventHandler handler;
                System.EventHandler objA = this.afterDiffClick;
                do {
                    handler = objA;
                    // Removing a handler that is not in the list leaves the list unchanged, and
                    // removing the last one yields null.
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(handler, value);
                    objA = System.Threading.Interlocked.CompareExchange(ref this.afterDiffClick, value2, handler);
                } while ((object)objA != (object)handler);
            }
        }

        /// <summary>
        /// Se genera al rechazar los cambios.
        /// </summary>
        public event System.EventHandler RejectChanges {
            add {
                System.EventHandler handler;
                System.EventHandler objA = this.rejectChanges;
                do {
                    handler = objA;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(handler, value);
                    objA = System.Threading.Interlocked.CompareExchange(ref this.rejectChanges, value2, handler);
                } while ((object)objA != (object)handler);
            }
            remove {
                System.EventHandler handler;
                System.EventHandler objA = this.rejectChanges;
                do {
                    handler = objA;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(handler, value);
                    objA = System.Threading.Interlocked.CompareExchange(ref this.rejectChanges, value2, handler);
                } while ((object)objA != (object)handler);
            }
        }

        /// <summary>
        /// Se genera al aceptar los cambios.
        /// </summary>
        public event System.EventHandler AcceptChanges {
            add {
                System.EventHandler handler;
                System.EventHandler objA = this.acceptChanges;
                do {
                    handler = objA;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(handler, value);
                    objA = System.Threading.Interlocked.CompareExchange(ref this.acceptChanges, value2, handler);
                } while ((object)objA != (object)handler);
            }
            remove {
                System.EventHandler handler;
                System.EventHandler objA = this.acceptChanges;
                do {
                    handler = objA;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(handler, value);
                    objA = System.Threading.Interlocked.CompareExchange(ref this.acceptChanges, value2, handler);
                } while ((object)objA != (object)handler);
            }
        }

        public TvMefManualChecking() {
            // Must run first because it creates every control and the buttons that HandleEvents
            // subscribes to.
            InitializeComponent();
            // Removes the designer placeholder node1, so the tree starts empty until the host
            // fills it.
            if (((this.advTree.Nodes == null) ? 0 : 1) == 0) {
                ;
            }
            else {
                if (this.advTree.Nodes.Count > 0) {
                    this.advTree.Nodes.Clear();
                }
            }
            // Assigns the same image list that InitializeComponent already gave the tree.
            this.advTree.ImageList = this.ilNodes;
            // HandleEvents is virtual, so an override in a derived class runs here, from this
            // constructor, before the derived constructor body has run.
            this.HandleEvents();
        }

        /// <summary>
        /// Every handler attached here must be detached in UnhandleEvents. Keep both lists in step
        /// when overriding.
        /// </summary>
        protected virtual void HandleEvents() {
            // Each += builds a new delegate. The matching -= in UnhandleEvents still removes it,
            // because delegates with the same target and method compare equal.
            this.btnCollapse.Click += new System.EventHandler(this.BtnCollapse_Click);
            this.btnRejectChanges.Click += new System.EventHandler(this.BtnRejectChanges_Click);
            this.btnAcceptChanges.Click += new System.EventHandler(this.BtnAcceptChanges_Click);
            this.btnExpand.Click += new System.EventHandler(this.BtnExpand_Click);
            this.btnDiff.Click += new System.EventHandler(this.BtnDiff_Click);
        }

        protected virtual void UnhandleEvents() {
            this.btnCollapse.Click -= new System.EventHandler(this.BtnCollapse_Click);
            this.btnRejectChanges.Click -= new System.EventHandler(this.BtnRejectChanges_Click);
            this.btnAcceptChanges.Click -= new System.EventHandler(this.BtnAcceptChanges_Click);
            this.btnExpand.Click -= new System.EventHandler(this.BtnExpand_Click);
            this.btnDiff.Click -= new System.EventHandler(this.BtnDiff_Click);
        }

        protected override void Dispose(bool disposing) {
            // The flag makes UnhandleEvents run at most once, even if Dispose is called again. It
            // runs on both the disposing and the finalizer path.
            if ((!this.eventsUnhandled ? 0 : 1) == 0) {
                this.UnhandleEvents();
                this.eventsUnhandled = true;
            }
            // The finalizer path passes false, so components are disposed only on an explicit
            // Dispose.
            if (disposing) {
                if ((this.components != null) == false) {
                    ;
                }
                else {
                    this.components.Dispose();
                }
            }
            // The base class is disposed last, after the handlers have been detached from buttons
            // that it may dispose.
            base.Dispose(disposing);
        }

        private void BtnDiff_Click(object sender, System.EventArgs e) {
            // Logging runs before the try, so an exception thrown here is not caught by this
            // handler.
            ValvoNia.UI.Log.WriteLogClickButton(this.btnDiff);
            try {
                // On an empty tree the button state is left unchanged and AfterDiffClick is not
                // raised.
                if (this.advTree.Nodes.Count > 0) {
                    // Toggled before the walk because UpdateDiffVisibility reads btnDiff.Checked
                    // for unchanged leaves.
                    this.btnDiff.Checked = !this.btnDiff.Checked;
                    // Top-level nodes that are not SpCompareNode are skipped and keep their
                    // current visibility.
                    System.Collections.IEnumerator enumerator = this.advTree.Nodes.GetEnumerator();
                    try {
                        while ((!enumerator.MoveNext() ? 0 : 1) != 0) {
                            ElnoRa.Data.SpCompareNode node = ((System.Object)enumerator.Current) as ElnoRa.Data.SpCompareNode;
                            if ((node != null) == false) {
                                ;
                            }
                            else {
                                this.UpdateDiffVisibility(node);
                            }
                        }
                    }
                    finally {
                        System.IDisposable disposable = ((System.Object)enumerator) as System.IDisposable;
                        if ((disposable != null) == false) {
                            ;
                        }
                        else {
                            disposable.Dispose();
                        }
                    }
                    // Raised only after visibility has been updated, so handlers see the filtered
                    // tree.
                    if ((this.afterDiffClick != null) == false) {
                        ;
                    }
                    else {
                        // Handlers receive the button as sender and the original click arguments.
                        this.afterDiffClick(sender, e);
                    }
                }
            }
            catch (System.Exception exc) {
                // If the walk fails partway, the exception is shown, but btnDiff.Checked stays
                // toggled and AfterDiffClick is not raised.
                ElnoRa.MessageBox.Show(exc);
            }
        }

        private void BtnExpand_Click(object sender, System.EventArgs e) {
            ValvoNia.UI.Log.WriteLogClickButton(this.btnExpand);
            try {
                // The flag is true only for the ExpandAll call. It is then set back to false,
                // which is also the designer's value.
                this.advTree.SuspendExpandChanging = true;
                this.advTree.ExpandAll();
                this.advTree.SuspendExpandChanging = false;
            }
            catch (System.Exception exc) {
                ElnoRa.MessageBox.Show(exc);
            }
        }

        private void BtnCollapse_Click(object sender, System.EventArgs e) {
            ValvoNia.UI.Log.WriteLogClickButton(this.btnCollapse);
            try {
                this.advTree.SuspendExpandChanging = true;
                // Mirrors BtnExpand_Click, with the suspend flag set only around CollapseAll.
                this.advTree.CollapseAll();
                this.advTree.SuspendExpandChanging = false;
            }
            catch (System.Exception exc) {
                ElnoRa.MessageBox.Show(exc);
            }
        }

        /// <summary>
        /// Returns whether rootnode stays visible. A changed node is always visible. An unchanged
        /// leaf is visible only while the filter is off. An unchanged node with children is visible
        /// if any SpCompareNode child is. Example with the filter on: an unchanged parent with one
        /// unchanged leaf and one modified leaf stays visible and shows only the modified leaf.
        /// Children that are not SpCompareNode are skipped and never hidden.
        /// </summary>
        private bool UpdateDiffVisibility(ElnoRa.Data.SpCompareNode rootnode) {
            int i;
            ElnoRa.Data.SpCompareNode node;
            bool s = false;
            // Children are visited first so that the parent's result can depend on them.
            for (i = 0; i < rootnode.Nodes.Count; i++) {
                node = rootnode.Nodes[i] as ElnoRa.Data.SpCompareNode;
                if ((node != null) == false) {
                    ;
                }
                else {
                    // The bitwise | is used instead of || so that every child is still visited and
                    // has its Visible set even after one child has already returned true.
                    s = (s | this.UpdateDiffVisibility(node));
                }
            }
            // The ternary maps Same to 0, so this branch handles unchanged nodes and the else
            // branch handles every other state.
            if (((rootnode.StateNode == ValvoNia.Base.Enums.StateNode.Same) ? 0 : 1) == 0) {
                if (((rootnode.Nodes.Count == 0) ? 0 : 1) == 0) {
                    // Only a leaf overwrites the children's result. With the filter off (Checked
                    // false) an unchanged leaf gets true, and with it on the leaf gets false. An
                    // unchanged node that has children keeps s from them.
                    s = !this.btnDiff.Checked;
                }
            }
            else {
                s = true;
            }
            // The parent is set after its children, so a hidden parent still has its children's
            // flags up to date for when it is shown again.
            rootnode.Visible = s;
            return s;
        }

        private void BtnRejectChanges_Click(object sender, System.EventArgs e) {
            // Keeps the two buttons opposite. Clicking reject while it is unchecked checks it and
            // unchecks accept, and clicking it while checked reverses both. The event fires in
            // both directions, so handlers should read Checked.
            bool isChecked = this.btnRejectChanges.Checked;
            // Example: with reject unchecked and accept checked, isChecked is false, so reject
            // becomes checked and accept becomes unchecked.
            this.btnRejectChanges.Checked = !isChecked;
            this.btnAcceptChanges.Checked = isChecked;
            if ((this.rejectChanges != null) == false) {
                ;
            }
            else {
                // There is no try block here, so an exception from a handler propagates to the
                // caller of the click.
                this.rejectChanges(sender, e);
            }
        }

        /// <summary>
        /// Mirror of BtnRejectChanges_Click. Accept starts checked from the designer.
        /// </summary>
        private void BtnAcceptChanges_Click(object sender, System.EventArgs e) {
            bool isChecked = this.btnAcceptChanges.Checked;
            this.btnAcceptChanges.Checked = !isChecked;
            this.btnRejectChanges.Checked = isChecked;
            if ((this.acceptChanges != null) == false) {
                ;
            }
            else {
                this.acceptChanges(sender, e);
            }
        }

        /// <summary>
        /// Expands each node that is changed or has a changed descendant, collapses the rest, and
        /// returns that flag. Example: an unchanged folder whose only changed item is three levels
        /// down is expanded along the whole path, while its unchanged sibling folders are
        /// collapsed.
        /// </summary>
        private bool ExpandDifferences(ElnoRa.Data.SpCompareNode rootnode) {
            int i;
            ElnoRa.Data.SpCompareNode node;
            bool s = false;
            for (i = 0; i < rootnode.Nodes.Count; i++) {
                node = rootnode.Nodes[i] as ElnoRa.Data.SpCompareNode;
                if ((node != null) == false) {
                    ;
                }
                else {
                    // As in UpdateDiffVisibility, the non-short-circuit | makes sure every child
                    // is expanded or collapsed, not just the ones before the first change.
                    s = (s | this.ExpandDifferences(node));
                }
            }
            // An unchanged node keeps the result from its children, so an unchanged leaf ends with
            // false. Any other state forces true. Unlike UpdateDiffVisibility, this walk ignores
            // btnDiff.Checked.
            if (((rootnode.StateNode == ValvoNia.Base.Enums.StateNode.Same) ? 0 : 1) == 0) {
                if ((((rootnode.Nodes.Count == 0) ? 0 : 1) == 0) && (s == false)) {
                    s = false;
                }
            }
            else {
                s = true;
            }
            if (s == false) {
                // Children have already been expanded or collapsed by the recursion, so collapsing
                // the parent only hides them and keeps their own state for the next expand.
                rootnode.Collapse();
            }
            else {
                rootnode.Expand();
            }
            return s;
        }

        /// <summary>
        /// Lets the host open only the branches with differences. Only top-level SpCompareNode
        /// items start a walk, and recursion covers the deeper levels. Errors are shown to the user
        /// rather than thrown.
        /// </summary>
        internal void FocusDifferences() {
            try {
                // An empty tree does nothing, and unlike BtnDiff_Click no button state or event is
                // involved.
                if (this.advTree.Nodes.Count > 0) {
                    System.Collections.IEnumerator enumerator = this.advTree.Nodes.GetEnumerator();
                    try {
                        while ((!enumerator.MoveNext() ? 0 : 1) != 0) {
                            ElnoRa.Data.SpCompareNode node = ((System.Object)enumerator.Current) as ElnoRa.Data.SpCompareNode;
                            if ((node != null) == false) {
                                ;
                            }
                            else {
                                // The returned flag is not needed at the top level, because each
                                // root's expand or collapse has already been applied inside the
                                // call.
                                this.ExpandDifferences(node);
                            }
                        }
                    }
                    finally {
                        System.IDisposable disposable = ((System.Object)enumerator) as System.IDisposable;
                        if ((disposable != null) == false) {
                            ;
                        }
                        else {
                            disposable.Dispose();
                        }
                    }
                }
            }
            catch (System.Exception exc) {
                ElnoRa.MessageBox.Show(exc);
            }
        }

        /// <summary>
        /// Builds the designer layout. advTree is added first with Fill docking and the two
        /// Top-docked controls after it, so WinForms docks the toolbar at the top, the title panel
        /// below it, and the tree in the remaining space. node1 is added here only to be cleared by
        /// the constructor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources;
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(TvMefManualChecking));
            this.barComparaison = new DevComponents.DotNetBar.Bar();
            this.btnExpand = new DevComponents.DotNetBar.ButtonItem();
            this.btnCollapse = new DevComponents.DotNetBar.ButtonItem();
            this.btnDiff = new DevComponents.DotNetBar.ButtonItem();
            this.btnAcceptChanges = new DevComponents.DotNetBar.ButtonItem();
            this.btnRejectChanges = new DevComponents.DotNetBar.ButtonItem();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.advTree = new ElnoRa.SpTreeView();
            this.ilNodes = new System.Windows.Forms.ImageList(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            ((System.ComponentModel.ISupportInitialize)(this.barComparaison)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).BeginInit();
            this.SuspendLayout();
            // 
            // barComparaison
            // 
            this.barComparaison.AntiAlias = true;
            this.barComparaison.Dock = System.Windows.Forms.DockStyle.Top;
            this.barComparaison.Font = new System.Drawing.Font("Tahoma", 9F);
            this.barComparaison.IsMaximized = false;
            this.barComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnExpand,
            this.btnCollapse,
            this.btnDiff,
            this.btnAcceptChanges,
            this.btnRejectChanges});
            this.barComparaison.Location = new System.Drawing.Point(0, 0);
            this.barComparaison.Name = "barComparaison";
            this.barComparaison.RoundCorners = false;
            this.barComparaison.Size = new System.Drawing.Size(344, 59);
            this.barComparaison.Stretch = true;
            this.barComparaison.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.barComparaison.TabIndex = 13;
            this.barComparaison.TabStop = false;
            this.barComparaison.Text = "barComparaison";
            // 
            // btnExpand
            // 
            this.btnExpand.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnExpand.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExpand.Icon")));
            this.btnExpand.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Text = "Expandir árbol";
            this.btnExpand.Tooltip = "Expandir árbol";
            // 
            // btnCollapse
            // 
            this.btnCollapse.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCollapse.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCollapse.Icon")));
            this.btnCollapse.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Text = "Contraer árbol";
            this.btnCollapse.Tooltip = "Contraer árbol";
            // 
            // btnDiff
            // 
            this.btnDiff.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDiff.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDiff.Icon")));
            this.btnDiff.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnDiff.Name = "btnDiff";
            this.btnDiff.Text = "Mostrar cambios";
            this.btnDiff.Tooltip = "Mostrar cambios";
            // 
            // btnAcceptChanges
            // 
            this.btnAcceptChanges.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAcceptChanges.Checked = true;
            this.btnAcceptChanges.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAcceptChanges.Icon")));
            this.btnAcceptChanges.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnAcceptChanges.Name = "btnAcceptChanges";
            this.btnAcceptChanges.Text = "Aceptar cambios";
            this.btnAcceptChanges.Tooltip = "Aceptar cambios";
            // 
            // btnRejectChanges
            // 
            this.btnRejectChanges.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRejectChanges.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRejectChanges.Icon")));
            this.btnRejectChanges.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnRejectChanges.Name = "btnRejectChanges";
            this.btnRejectChanges.Text = "Rechazar cambios";
            this.btnRejectChanges.Tooltip = "Rechazar cambios";
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(344, 20);
            this.panel1.TabIndex = 15;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(344, 15);
            this.lblTitle.TabIndex = 15;
            this.lblTitle.Text = "Cambios en el documento";
            this.lblTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // advTree
            // 
            this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            // 
            // 
            // 
            this.advTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.advTree.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.advTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree.DragDropEnabled = false;
            this.advTree.DragDropNodeCopyEnabled = false;
            this.advTree.EnableMassageOverlay = false;
            this.advTree.EnableWaitAnim = false;
            this.advTree.ExpandLineColor = System.Drawing.Color.Black;
            this.advTree.ExpandNodeOnDoubleClick = true;
            this.advTree.ForeColor = System.Drawing.Color.Black;
            this.advTree.ImageList = this.ilNodes;
            this.advTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAD62B963A39";
            this.advTree.Location = new System.Drawing.Point(0, 79);
            this.advTree.Menu = null;
            this.advTree.MessageOverlay = "";
            this.advTree.Name = "advTree";
            this.advTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree.NodeStyle = this.elementStyle1;
            this.advTree.NodeStyleExpanded = this.elementStyle1;
            this.advTree.PathSeparator = "/";
            this.advTree.Size = new System.Drawing.Size(344, 453);
            this.advTree.Styles.Add(this.elementStyle1);
            this.advTree.TabIndex = 16;
            this.advTree.SuspendExpandChanging = false;
            this.advTree.UnfocusedSelectedNodeTextcolor = null;
            // 
            // ilNodes
            // 
            this.ilNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodes.ImageStream")));
            this.ilNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodes.Images.SetKeyName(0, "Bitmaps_16_steel.png");
            this.ilNodes.Images.SetKeyName(1, "Bitmaps_16_Folder.png");
            this.ilNodes.Images.SetKeyName(2, "Bitmaps_16_Canvas.png");
            this.ilNodes.Images.SetKeyName(3, "Bitmaps_16_Document_delete.gif");
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.ImageIndex = 0;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // TvMefManualChecking
            // 
            this.Controls.Add(this.advTree);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barComparaison);
            this.Name = "TvMefManualChecking";
            this.Size = new System.Drawing.Size(344, 532);
            ((System.ComponentModel.ISupportInitialize)(this.barComparaison)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
