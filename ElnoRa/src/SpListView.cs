/*
 * Wraps an inner list view in a bordered panel under a toolbar whose buttons check all items,
 * uncheck all, invert the checks, ask for a refresh and cancel it. The property setters keep the
 * toolbar's button visibility in step with the check box and invert flags, and recalculate the bar
 * layout after each real change. A Refresh click raises RefreshList. BeginUpdate and EndUpdate
 * route through SetUpdating, which disables the check buttons and enables the cancel button while
 * an update runs. A Cancel click leaves that state and raises UserCancelledRefresh, while column
 * header clicks and the Sort properties drive one shared column sorter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    /// <summary>
    /// Design-time behaviour comes from SpListViewDesigner, and WorkingArea exposes the toolbar
    /// with content serialization so designer edits to its items are saved.
    /// </summary>
    [Designer(typeof(SpListViewDesigner))]
    public class SpListView : SpUserControl
    {
        #region attributes
        /// <summary>
        /// The check box flag also gates the Invert button, which is visible only while both this
        /// flag and _allowInvert are true.
        /// </summary>
        private bool _allowChecked = true;
        private bool _allowInvert = true;
        private IContainer components;
        private PanelEx panel1;
        internal SpListViewInternal listView;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Changes only through SetUpdating, which keeps the toolbar buttons' enabled states
        /// consistent with it.
        /// </summary>
        private bool _IsUpdating;
        /// <summary>
        /// Set to true by Check all and to false by Check none, while Invert leaves it untouched;
        /// the class itself only writes it, and hosts read it through DefaultSelection.
        /// </summary>
        private bool defaultSelection = true;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem buttonItemAll;
        private DevComponents.DotNetBar.ButtonItem buttonItemInvert;
        private DevComponents.DotNetBar.ButtonItem buttonItemNone;
        private DevComponents.DotNetBar.ButtonItem buttonRefresh;
        private System.Windows.Forms.ImageList stateImageList;
        private PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonItem buttonCancelRefresh;
        /// <summary>
        /// Backing delegates for the two events, replaced through a compare-and-swap loop in the
        /// accessors rather than under a lock.
        /// </summary>
        private EventHandler mRefreshListEvent;
        private EventHandler mCancelRefreshEvent;
        /// <summary>
        /// These two flags together decide Enabled: the control is enabled only while both are
        /// false.
        /// </summary>
        private bool _allowWaitAnim = false;
        private bool _allowMessageOverlay = false;
        private bool _isRefreshCancellable=false;
        /// <summary>
        /// Created in the constructor after InitializeComponent and installed as the inner list's
        /// ListViewItemSorter; column clicks and the SortColumn and SortColumnOrder properties all
        /// change this one instance.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        #endregion

        #region Properties
        /// <summary>
        /// Get access to the inner system control
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always),
        Description("Control ListViewEx utilisé dans le UserControl."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SpListViewInternal ListView
        {
            // Returns the inner control itself, so callers can change its items and columns
            // directly, without going through the toolbar logic here.
            get { return listView; }
        }

        /// <summary>
        /// Allow or not display of Refresh button
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always),
        Description("Indique si le bouton Refresh est visible pour l'utilisateur."), DefaultValue(true)]
        public bool ShowUpdateButton
        {
            get { return buttonRefresh.Visible; }
            set
            {
                // Layout is recalculated only on a real change, and the Refresh button's
                // visibility is independent of the check box flags.
                if (buttonRefresh.Visible != value)
                {
                    buttonRefresh.Visible = value;
                    bar1.RecalcLayout();
                    bar1.RecalcSize();
                    bar1.Refresh();
                }
            }
        }

        /// <summary>
        /// Indicates if CheckBoxes are Displayed
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always),
        Description("Indique si la gestion des boîtes à cocher doit être activée."), DefaultValue(true)]
        public bool ShowCheckBoxes
        {
            get { return _allowChecked; }
            set
            {
                if (_allowChecked != value)
                {
                    _allowChecked = value;

                    buttonItemAll.Visible = value;
                    bar1.RecalcLayout();
                    bar1.RecalcSize();
                    // The inner list's check boxes follow the same flag, so hiding the check
                    // buttons also removes the per-item check boxes.
                    listView.CheckBoxes = value;

                    // Invert needs both flags: it hides when check boxes go off, and turning them
                    // back on restores it only if _allowInvert is still true.
                    buttonItemInvert.Visible = _allowInvert & value;
                    buttonItemNone.Visible = value;

                    bar1.Refresh();
                }
            }
        }
        /// <summary>
        /// Allow or not display of Invert button
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always),
        Description("Indique si le bouton Invert est visible pour l'utilisateur."), DefaultValue(true)]
        public bool ShowInvertButton
        {
            get { return _allowInvert; }
            set
            {
                if (_allowInvert != value)
                {
                    _allowInvert = value;
                    // Example: value true while check boxes are off gives false, so the stored
                    // flag changes but the button stays hidden until ShowCheckBoxes is turned on.
                    bool VisibleInvertButton = (value ? true : false) && _allowChecked;

                    if (buttonItemInvert.Visible != VisibleInvertButton)
                    {

                        buttonItemInvert.Visible = VisibleInvertButton;
                        bar1.RecalcSize();
                        bar1.RecalcLayout();
                        bar1.Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// This property is essential to allowing the designer to work and the DesignerSerializationVisibility Attribute (above) is essential in allowing serialization to take place at design time.
        /// </summary>
        [Category( "Appearance" ),DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("This property is essential to allowing the designer to work and the DesignerSerializationVisibility Attribute (above) is essential in allowing serialization to take place at design time.")] 
        public Bar WorkingArea
        {
            get { return this.bar1; }
        }

        
        [Browsable(false)]
        public bool IsUpdating
        {
            get { return _IsUpdating; }
        }

        public bool DefaultSelection
        {
            get { return defaultSelection; }
            set { defaultSelection = value; }
        }

        public bool EnableWaitAnim
        {
            get { return _allowWaitAnim; }
            set
            {
                if (_allowWaitAnim != value)
                {
                    _allowWaitAnim = value;
                    // While the wait animation or the message overlay is on, the whole control
                    // is disabled.
                    this.Enabled = !(_allowWaitAnim || _allowMessageOverlay);
                    listView.EnableWaitAnim = _allowWaitAnim;
                }
            }
        }

        public bool EnableMessageOverlay
        {
            get { return _allowMessageOverlay; }
            set
            {
                if (_allowMessageOverlay != value)
                {
                    _allowMessageOverlay = value;
                    // Like the wait animation, turning the overlay on disables the control; it is
                    // enabled again once both are off.
                    this.Enabled = !(_allowWaitAnim || _allowMessageOverlay);
                    listView.EnableMessageOverlay = value;
                }
            }
        }

        public string MessageOverlay
        {
            get{ return listView.MessageOverlay; }
            // Assigns only when the text differs, so setting the same text leaves the inner list
            // alone.
            set{if (value != listView.MessageOverlay)listView.MessageOverlay = value;}
        }

        /// <summary>
        /// Indique si l'action sur le bouton de refresh est annulable.
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always),
        Description("Indique si l'action sur le bouton de refresh est annulable."), DefaultValue(false)]
         public bool IsRefreshCancellable
        {
            get { return _isRefreshCancellable; }
            // Read when Refresh is clicked, in SetUpdating and in the cancel handler, so a change
            // takes effect at the next of those points.
            set { _isRefreshCancellable = value; } 
        }
        #endregion

        #region Emulates ListviewItemSorter for inner ListView

        /// <summary>
        /// Reads and writes go straight to the sorter; setting the column alone neither re-sorts
        /// nor moves the sort glyph.
        /// </summary>
        public int SortColumn
        {
            get
            {
                return this.lvwColumnSorter.SortColumn;
            }
            set
            {
                this.lvwColumnSorter.SortColumn = value;
            }
        }

        /// <summary>
        /// The integer is cast to SortOrder, so 0 is None, 1 is Ascending and 2 is Descending; for
        /// example, 2 sets descending order, moves the glyph to the current sort column and sets
        /// the inner list's Sorting.
        /// </summary>
        public int SortColumnOrder
        {
            get
            {
                return (int)this.lvwColumnSorter.Order;
            }
            set
            {
                this.lvwColumnSorter.Order = (SortOrder)value;
                this.listView.ShowSortGlyph(lvwColumnSorter.SortColumn);
                this.listView.Sorting = (SortOrder)value;
            }
        }
        #endregion

        #region Events Declaration
        /// <summary>
        /// Each add reads the field, builds the combined delegate, and CompareExchange stores it
        /// only if the field still holds the value read; if another thread changed it first, the
        /// loop retries with the newer delegate, so no concurrent subscription is lost.
        /// </summary>
        public event EventHandler RefreshList
        {
            add
            {
                EventHandler handler2;
                EventHandler mRefreshListEvent = this.mRefreshListEvent;
                do
                {
                    handler2 = mRefreshListEvent;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    mRefreshListEvent = Interlocked.CompareExchange<EventHandler>(ref this.mRefreshListEvent, handler3, handler2);
                }
                while (mRefreshListEvent != handler2);
            }
            // Removal uses the same retry loop with Delegate.Remove, and removing a handler that
            // is not subscribed leaves the list as it was.
            remove
            {
                EventHandler handler2;
                EventHandler mRefreshListEvent = this.mRefreshListEvent;
                do
                {
                    handler2 = mRefreshListEvent;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    mRefreshListEvent = Interlocked.CompareExchange<EventHandler>(ref this.mRefreshListEvent, handler3, handler2);
                }
                while (mRefreshListEvent != handler2);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as RefreshList, on its own backing field.
        /// </summary>
        public event EventHandler UserCancelledRefresh 
        { add {
            EventHandler handler2;
            EventHandler mCancelRefreshEvent = this.mCancelRefreshEvent;
            do
            {
                handler2 = mCancelRefreshEvent;
                EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                mCancelRefreshEvent = Interlocked.CompareExchange<EventHandler>(ref this.mCancelRefreshEvent, handler3, handler2);
            }
            while (mCancelRefreshEvent != handler2);
            }
            remove {
                EventHandler handler2;
                EventHandler mCancelRefreshEvent = this.mCancelRefreshEvent;
                do
                {
                    handler2 = mCancelRefreshEvent;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    mCancelRefreshEvent = Interlocked.CompareExchange<EventHandler>(ref this.mCancelRefreshEvent, handler3, handler2);
                }
                while (mCancelRefreshEvent != handler2);
                } 
        }
        
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SpListView()
        {
            // InitializeComponent must run first, because it creates stateImageList and listView,
            // which the next lines use.
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            // Resizes the state images to the size that DpiManager's default instance returns for
            // their current ImageSize.
            ImageListHelper.ResizeImageList(stateImageList, DpiManager.GetDefault().Get(stateImageList.ImageSize));
            listView.ListViewItemSorter = this.lvwColumnSorter;
        }
        #endregion

        #region Events Attached Methods
        /// <summary>
        /// Checks each item in turn, and each assignment can raise the inner list's ItemCheck and
        /// ItemChecked events.
        /// </summary>
        private void buttonCheckAll_Click(object sender, EventArgs e)
        {
            for (int Index = 0; Index < listView.Items.Count; Index++)
                listView.Items[Index].Checked = true;

            DefaultSelection = true;
        }
        private void buttonCheckNone_Click(object sender, EventArgs e)
        {
            for (int Index = 0; Index < listView.Items.Count; Index++)
                listView.Items[Index].Checked = false;

            DefaultSelection = false;
        }

        /// <summary>
        /// Flips each item on its own, so an empty list is left unchanged; DefaultSelection keeps
        /// its value.
        /// </summary>
        private void buttonCheckInvert_Click(object sender, EventArgs e)
        {
            for (int Index = 0; Index < listView.Items.Count; Index++)
                listView.Items[Index].Checked = !listView.Items[Index].Checked;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (buttonRefresh.Visible)
            {
                // The cancel button is shown before the event is raised; SetUpdating later sets it
                // again from _IsUpdating and the flag, and the cancel handler acts only while the
                // button is enabled, which is only during an update.
                if (_isRefreshCancellable)
                {
                    buttonCancelRefresh.Visible = true;
                }
                else
                {
                    buttonCancelRefresh.Visible = false;
                }
                OnRefreshList();
            }
        }

        #endregion

        #region Events firing Methods
        /// <summary>
        /// Raises nothing while the Refresh button is hidden, even when a subclass calls it
        /// directly.
        /// </summary>
        protected virtual void OnRefreshList()
        {
            if (buttonRefresh.Visible)
            {
                if (mRefreshListEvent != null)
                {
                    mRefreshListEvent(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Acts only when refresh is cancellable and the cancel button is both visible and enabled.
        /// It leaves the update state before raising the event, so handlers see IsUpdating false
        /// and the check buttons enabled again.
        /// </summary>
        private void buttonCancelRefresh_Click(object sender, EventArgs e)
        {
            if (_isRefreshCancellable)
            {
                if (buttonCancelRefresh.Visible)
                {
                    if (buttonCancelRefresh.Enabled)
                    {
                        SetUpdating(false);
                        buttonCancelRefresh.Visible = false;
                        OnCancelRefresh();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike OnRefreshList, this checks no flags, so a direct call always raises the event
        /// when handlers exist.
        /// </summary>
        protected virtual void OnCancelRefresh()
        {
            if (mCancelRefreshEvent != null)
            {
                mCancelRefreshEvent(this, new EventArgs());
            }
        }
        #endregion

        #region Control compliant standard methods
        /// <summary>
        /// Refreshes the control to reflect changes, possibly resetting the control.
        /// </summary>
        public override void Refresh()
        {
            // Recalculates the toolbar layout before repainting, so that button visibility changes
            // appear.
            bar1.RecalcLayout();
            base.Refresh();
        }

        /// <summary>
        /// Starts the update of the control (do not forget to EndUpdate)
        /// </summary>
        public void BeginUpdate()
        {
            // Updating is a single flag, not a nesting count, so repeated BeginUpdate calls do
            // nothing and one EndUpdate ends them all.
            SetUpdating(true);
        }

        /// <summary>
        /// Ends and valid the control update
        /// </summary>
        public void EndUpdate()
        {
            SetUpdating(false);
        }
        #endregion

        #region Utility methods

        /// <summary>
        /// Does nothing when the state is unchanged. Otherwise, while updating it disables Refresh,
        /// all, none and invert, enables the cancel button and shows it only if refresh is
        /// cancellable, then relayouts and repaints; leaving the update reverses each of these.
        /// </summary>
        private void SetUpdating(bool updating)
        {
            if (_IsUpdating != updating)
            {
                _IsUpdating = updating;
                buttonRefresh.Enabled = !_IsUpdating;
                buttonItemAll.Enabled = !_IsUpdating;
                buttonCancelRefresh.Enabled = _IsUpdating;
                buttonItemNone.Enabled = !_IsUpdating;
                buttonItemInvert.Enabled = !_IsUpdating;
                buttonCancelRefresh.Visible = _IsUpdating && _isRefreshCancellable;
                Refresh();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The components container owns stateImageList, which was created with it, and the base
        /// class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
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
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// bar1 is added after panelEx1, so docking gives bar1 the top strip first and panelEx1,
        /// holding the list, fills the rest. State image index 0 is keyed Unchecked and index 1
        /// Checked, and the toolbar shows all, none, invert, refresh and cancel in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpListView));
            this.panel1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.listView = new ElnoRa.SpListViewInternal();
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemInvert = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemNone = new DevComponents.DotNetBar.ButtonItem();
            this.buttonRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCancelRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.bar1);
            this.panel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(236, 150);
            this.panel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel1.Style.GradientAngle = 90;
            this.panel1.TabIndex = 1;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.listView);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(1, 26);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panelEx1.Size = new System.Drawing.Size(234, 123);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            // 
            // listView
            // 
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.CheckBoxes = true;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.EnableMessageOverlay = false;
            this.listView.EnableWaitAnim = false;
            this.listView.Location = new System.Drawing.Point(0, 1);
            this.listView.MessageOverlay = "";
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(234, 122);
            this.listView.StateImageList = this.stateImageList;
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // stateImageList
            // 
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImageList.Images.SetKeyName(0, "Unchecked");
            this.stateImageList.Images.SetKeyName(1, "Checked");
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BackColor = System.Drawing.Color.Transparent;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar1.Font = new System.Drawing.Font("Verdana", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.bar1.Location = new System.Drawing.Point(1, 1);
            this.bar1.Margin = new System.Windows.Forms.Padding(0);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(234, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAll,
            this.buttonItemNone,
            this.buttonItemInvert,
            this.buttonRefresh,
            this.buttonCancelRefresh});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Bottom;
            // 
            // buttonItemAll
            // 
            this.buttonItemAll.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemAll.Icon")));
            this.buttonItemAll.Name = "buttonItemAll";
            this.buttonItemAll.Text = ResourceControls.buttonItemAll;
            this.buttonItemAll.Tooltip = ResourceControls.buttonItemAll;
            this.buttonItemAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
            // 
            // buttonItemInvert
            // 
            this.buttonItemInvert.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemInvert.Icon")));
            this.buttonItemInvert.Name = "buttonItemInvert";
            this.buttonItemInvert.Text = ResourceControls.buttonItemInvert;
            this.buttonItemInvert.Tooltip = ResourceControls.buttonItemInvert;
            this.buttonItemInvert.Click += new System.EventHandler(this.buttonCheckInvert_Click);
            // 
            // buttonItemNone
            // 
            this.buttonItemNone.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemNone.Icon")));
            this.buttonItemNone.Name = "buttonItemNone";
            this.buttonItemNone.Text = ResourceControls.buttonItenNone;
            this.buttonItemNone.Tooltip = ResourceControls.buttonItenNone;
            this.buttonItemNone.Click += new System.EventHandler(this.buttonCheckNone_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonRefresh.Icon")));
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Text = ResourceControls.buttonRefresh;
            this.buttonRefresh.Tooltip = ResourceControls.buttonRefresh;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonCancelRefresh
            // 
            this.buttonCancelRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonCancelRefresh.Icon")));
            this.buttonCancelRefresh.Name = "buttonCancelRefresh";
            this.buttonCancelRefresh.Visible = false;
            this.buttonCancelRefresh.Click += new System.EventHandler(this.buttonCancelRefresh_Click);
            // 
            // SpListView
            // 
            this.Controls.Add(this.panel1);
            this.Name = "SpListView";
            this.Size = new System.Drawing.Size(236, 150);
            this.panel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Clicking the current sort column flips ascending to descending, and any other order,
        /// None included, becomes ascending; a new column starts ascending. Example: column 2
        /// sorted ascending, a click on 2 gives descending, then a click on 3 gives column 3
        /// ascending.
        /// </summary>
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
                // Determine if clicked column is already the column that is being sorted.
                if (e.Column == this.lvwColumnSorter.SortColumn)
                {
                    // Reverse the current sort direction for this column.
                    if (this.lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        this.lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        this.lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    this.lvwColumnSorter.SortColumn = e.Column;
                    this.lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with these new sort options.
                this.listView.Sorting = this.lvwColumnSorter.Order;
                this.listView.ShowSortGlyph(this.lvwColumnSorter.SortColumn);
                // Sort applies ListViewItemSorter, which is this same sorter carrying the column
                // and order set above.
                this.listView.Sort();
        }


        /// <summary>
        /// The type is stored under the column's current Index; a ColumnHeader not yet added to a
        /// list view has Index -1, so the column must be in the list before this call.
        /// </summary>
        public void AddColumnType(ColumnHeader column, DataColumnType type)
        {
            this.lvwColumnSorter.AddColumnType(column.Index, type);
        }
    }
}
