using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.Properties;
using ElnoRa.ZoneControl;
using ValvoNia.Base;
using NormeLin.Plm;

using WorkstationType = ValvoNia.Base.WorkstationType;

using WorkstationView = NormeLin.Plm.WorkstationView;

namespace ElnoRa.Data.Alridex.LayoutGamme;

public partial class Workstation : PictureBox, IGridItem
{
    #region Private fields
    float actionCost = 175;
    float executionWaitingTimeCost = 75;
    float actionDuration = 30;
    float executionWaitingTimeDuration = 20;
    float transportTimeDuration = 8;
    bool useFastMove = true;
    bool bCanOpen = true;
    PointF dragOffset = Point.Empty;
    ToolingCollection toolingCollection = new ToolingCollection();
    ToolingCollection tolingShowedCollection = new ToolingCollection();
    ConnectionCollection connectionCollection = new ConnectionCollection();
    string toolingBoxText = "Liste des\nOutils";
    float contextBoxWidth = 205;
    float circleWidth = 1F;

    Color backcolorHeading1 = Color.Gainsboro;
    Color forecolorHeading1 = Color.DarkGray;

    Color backcolorItem = Color.Gainsboro;
    Color forecolorItem = Color.LightGray;

    Color backcolorHeading2 = Color.WhiteSmoke;
    Color forecolorHeading2 = Color.WhiteSmoke;
    Color backcolorContent = Color.White;

    RectangleF contextBoxBounds = RectangleF.Empty;
    Rectangle toolingBoxBounds = Rectangle.Empty;
    float lastScale = -1F;
    SizeF toolingBoxSize = SizeF.Empty;

    List<ButtonZone> buttonZones = new List<ButtonZone>();
    List<CheckBoxZone> checkBoxZones = new List<CheckBoxZone>();

    bool bCanConfigureTooling = true;
    bool bCanDelete = true;
    #endregion

    /// <summary>
    /// Builds the context menu, the hover zones and the connectors, then loads the tools from the
    /// item's tooling links and subscribes to their changes. Scaling is applied last, once the
    /// layout and the Expand state are set.
    /// </summary>
    internal Workstation(WorkstationItem workstationItem, float scale, WorkstationIcon workstationIconParam,
        bool isCalledBySupervisor = false)
    {
        bpk = DpiManager.GetDefault();

        this.bsr = workstationIconParam;
        this.bsg = isCalledBySupervisor;

        #region Context menu
        brl = new ButtonItem();
        brl.Name = "bt_file";
        brl.Icon = bsr.Document;
        brl.Text = Traduction.TradWord( "Open the file" );
        brl.Click += bt_file_Click;

        brm = new ButtonItem();
        brm.Icon = bsr.Remove;
        brm.Name = "bt_remove";
        brm.Text = Traduction.TradWord( "Remove" );
        brm.Click += bt_remove_Click;

        brn = new ButtonItem();
        brn.Icon = bsr.ElnoRa_Data_LayoutGamme_Down;
        brn.Visible = true;
        brn.Name = "bt_view_cycle_detail";
        brn.Text = Traduction.TradWord( "Show the tools" );
        brn.Click += bt_collapse_ItemPanel_Click;

        bro = new ButtonItem();
        bro.Icon = bsr.ElnoRa_Data_LayoutGamme_Up;
        bro.Visible = false;
        bro.Name = "bt_view_detail";
        bro.Text = Traduction.TradWord( "Hide the tools" );
        bro.Click += bt_view_detail_Click;

        brp = new ButtonItem();
        brp.Icon = bsr.MENUS_TOOLBARS___DATA_Tooling_cycles;
        brp.Visible = false;
        brp.Name = "bt_ToolingCycles";
        brp.Text = Traduction.TradWord( "Tooling cycles" );
        brp.Click += bt_ToolingCycles_Click;

        brq = new ButtonItem();
        brq.BeginGroup = true;
        brq.Icon = bsr.EditTime;
        brq.Visible = false;
        brq.Name = "bt_UpdateHourWs";
        brq.Text = Traduction.TradWord( "Update the times" );
        brq.Click += bt_UpdateHourWs_Click;

        brr = new ButtonItem();
        brr.BeginGroup = true;
        brr.Icon = Resources.Bookmark;
        brr.Visible = false;
        brr.Name = "bt_UpdateBookmarks";
        brr.Text = Traduction.TradWord( "Bookmarks" );
        brr.Click += bt_UpdateBookmarks_Click;

        brs = new ButtonItem();
        brs.BeginGroup = true;
        brs.Icon = Resources.refresh;
        brs.Visible = false;
        brs.Name = "bt_refresh_ws";
        brs.Text = Traduction.TradWord( "Refresh" );
        brs.Click += bt_refresh_ws_Click;

        brk = new ButtonItem();
        brk.PopupOpen += OnContextMenuPopupOpen;
        brk.AutoExpandOnClick = true;
        brk.AutoCollapseOnClick = true;
        brk.Name = "bt_context_menu";
        brk.Text = "";
        // The submenu order sets the display order. BeginGroup on the time, bookmark and refresh
        // entries draws a separator before each of them.
        brk.SubItems.AddRange( new BaseItem[] { brl, brm, brn, bro, brp, brq, brr, brs } );

        brj = new ContextMenuBar();
        brj.AntiAlias = true;
        brj.Items.AddRange( new BaseItem[] { brk } );
        brj.Location = new Point( 100, 180 );
        brj.Name = "contextMenuBar";
        // The bar size goes through the DPI manager, so the menu follows the screen scaling.
        brj.Size = bpk.Get( new Size( 281, 25 ) );
        brj.Stretch = true;
        brj.Style = eDotNetBarStyle.OfficeMobile2014;
        brj.TabIndex = 0;
        brj.TabStop = false;
        brj.Text = "";
        // Attaching the bar to this control opens the submenu on right-click.
        brj.SetContextMenuEx( this, brk );
        #endregion

        #region Control zones
        brx = new ZoneControlManager( this );
        bry = new ElnoRa.ZoneControl.ZoneControl( brx );
        brz = new ElnoRa.ZoneControl.ZoneControl( brx );
        brx.ZoneControleCollection.Add( bry );
        brx.ZoneControleCollection.Add( brz );

        bsa = new ButtonZone( brx );
        bsa.Clic += OnExpandZoneClick;
        bsa.Icon = bsr.ElnoRa_Data_LayoutGamme_Down;
        bsa.IconOver = bsr.ElnoRa_Data_LayoutGamme_DownOver;
        brx.ZoneControleCollection.Add( bsa );

        bsb = new ImageZone( brx, bsr.DotGreen.ToBitmap(), bsr.DotOrange.ToBitmap(), bsr.DotRed.ToBitmap() );
        brx.ZoneControleCollection.Add( bsb );

        bru = new SuperTooltip();
        brt = new SuperTooltipInfo();
        bru.SetSuperTooltip( bry.Provider, brt );

        brw = new SuperTooltip();
        brw.MaximumWidth = 58;
        brw.PositionBelowControl = false;
        brv = new SuperTooltipInfo();
        brw.SetSuperTooltip( brz.Provider, brv );
        #endregion

        this.bql = workstationItem;
        this.Icon = this.bql.Icon;
        this.Name = workstationItem.Name;
        this.Text = workstationItem.Text;
        this.Tag = workstationItem;

        bpz = new Connector( this, ConnectorType.Up );
        bqa = new Connector( this, ConnectorType.Down );
        bqb = new Connector( this, ConnectorType.Right );
        bqc = new Connector( this, ConnectorType.Left );

        this.SetStyle( ControlStyles.Selectable, true );
        this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
        this.SetStyle( ControlStyles.UserPaint, true );
        this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
        this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
        this.SetStyle( ControlStyles.ResizeRedraw, false );

        this.BackColor = System.Drawing.Color.White;
        this.DoubleBuffered = true;

        this.TabStop = true;

        LayoutPictureBox();

        this.AllowDrop = true;

        // Subscribe before filling the collection, so the initial tools raise the same change
        // notifications as later additions.
        this.toolingCollection.ListChanged += OnToolingCollectionListChanged;
        foreach( WorkstationView.ToolingLink toolingLink in this.bql.WorkstationViewRow.ToolingLinkCollection )
        {
            this.toolingCollection.Add( new ToolingItem( toolingLink.ToolingRow ) );
        }
        // These subscriptions keep the control in step with later edits to the item and its
        // tooling links.
        this.bql.PropertyChanged += OnWorkstationItemPropertyChanged;
        this.bql.WorkstationViewRow.ToolingLinkCollection.ListChanged += OnToolingLinkCollectionListChanged;
        this.MouseDoubleClick += Workstation_MouseDoubleClick;

        // The expanded state is restored from the serialized workstation settings.
        this.Expand = workstationItem.WorkstationXmlSerialize.ToolingItemExpand;

        // Only the location is scaled; the size comes from LayoutPictureBox.
        ScaleControl( new SizeF( scale, scale ), BoundsSpecified.Location );
        // The default label is passed through the translator once, after construction.
        ToolingBoxText = Traduction.TradWord( ToolingBoxText );
    }

    #region Events
    public delegate void WorkstationPopupOpenEventHandler( object sender, WorkstationPopupOpenEventArgs e );

    /// <summary>
    /// The add and remove accessors swap the handler list with a compare-exchange loop, so
    /// concurrent subscribers never overwrite each other; the loop retries whenever another thread
    /// changed the field between the read and the exchange.
    /// </summary>
    public event WorkstationPopupOpenEventHandler WorkstationContextMenuPopupOpen
    {
        add
        {
            WorkstationPopupOpenEventHandler current = bsp;
            WorkstationPopupOpenEventHandler previous;
            do
            {
                previous = current;
                // Delegate.Combine with a null previous value returns just the new handler, so the
                // first subscription needs no special case.
                WorkstationPopupOpenEventHandler combined = (WorkstationPopupOpenEventHandler)Delegate.Combine( previous, value );
                current = Interlocked.CompareExchange( ref bsp, combined, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
        remove
        {
            WorkstationPopupOpenEventHandler current = bsp;
            WorkstationPopupOpenEventHandler previous;
            do
            {
                previous = current;
                // Removing a handler that was never added returns the list unchanged, and removing
                // the last one leaves the field null.
                WorkstationPopupOpenEventHandler removed = (WorkstationPopupOpenEventHandler)Delegate.Remove( previous, value );
                current = Interlocked.CompareExchange( ref bsp, removed, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
    }

    /// <summary>
    /// Same lock-free pattern as the popup event, so both events stay consistent under concurrent
    /// subscription.
    /// </summary>
    public event WorkstationEventHandler WsRefreshEvent
    {
        add
        {
            WorkstationEventHandler current = bsq;
            WorkstationEventHandler previous;
            do
            {
                previous = current;
                WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine( previous, value );
                current = Interlocked.CompareExchange( ref bsq, combined, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
        remove
        {
            WorkstationEventHandler current = bsq;
            WorkstationEventHandler previous;
            do
            {
                previous = current;
                WorkstationEventHandler removed = (WorkstationEventHandler)Delegate.Remove( previous, value );
                current = Interlocked.CompareExchange( ref bsq, removed, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
    }

    /// <summary>
    /// Entries are recomputed on every opening, because the layout mode, the read-only flag and the
    /// permissions can change between openings.
    /// </summary>
    void OnContextMenuPopupOpen( object sender, PopupOpenEventArgs e )
    {
        WorkstationPopupOpenEventArgs workstationPopupOpenEventArgs = OnWorstationContextMenuPopupOpen();
        // Subscribers can veto the menu through Cancel; when they do, no entry state is touched.
        e.Cancel = workstationPopupOpenEventArgs.Cancel;
        if( !workstationPopupOpenEventArgs.Cancel )
        {
            // The parent is expected to be a Layout here; the entries below read it without a null
            // check.
            Layout layout = this.Parent as Layout;

            brn.Visible = IsToolingBoxVisible();
            // Refresh is offered only when the workstation was created with isCalledBySupervisor
            // set.
            brs.Visible = bsg;
            
            // Removal needs both a writable layout and the per-workstation delete permission, and
            // it is shown only in Setting mode.
            brm.Enabled = ! layout.ReadOnly && bCanDelete;
            brm.Visible = layout.Mode == WorkflowMode.Setting;

            brl.Enabled = bCanOpen;

            // Tooling cycles apply only to reference and group-reference workstations.
            brp.Visible = bql.WorkstationType.Type == WorkstationType.WsType.GroupRef || 
                          bql.WorkstationType.Type == WorkstationType.WsType.Ref;

            brp.Enabled = bCanConfigureTooling;

            // Time editing is offered only in Production mode, outside the supervisor context, and
            // never for reference, group, start/stop, CQCD, undefined or inventory-read
            // workstations.
            brq.Visible = layout.Mode == WorkflowMode.Production && 
                bql.WorkstationType.Type != WorkstationType.WsType.GroupRef &&
                bql.WorkstationType.Type != WorkstationType.WsType.Ref &&
                   bql.WorkstationType.Type != WorkstationType.WsType.StartStop &&
                   bql.WorkstationType.Type != WorkstationType.WsType.CQCD  &&
                   bql.WorkstationType.Type != WorkstationType.WsType.NotDefined && 
                   bql.WorkstationType.Type != WorkstationType.WsType.InventoryRead &&
                   !this.bsg;
            // Whether times can be saved is decided by the subscribers through the popup event
            // arguments, not by the workstation.
            brq.Enabled = workstationPopupOpenEventArgs.CanSaveTimes;

            // This uses the same type exclusions as time editing, but it requires the supervisor
            // context instead of excluding it.
            bool bCanManageBookmarks = layout.Mode == WorkflowMode.Production &&
                bql.WorkstationType.Type != WorkstationType.WsType.GroupRef &&
                bql.WorkstationType.Type != WorkstationType.WsType.Ref &&
                   bql.WorkstationType.Type != WorkstationType.WsType.StartStop &&
                   bql.WorkstationType.Type != WorkstationType.WsType.CQCD &&
                   bql.WorkstationType.Type != WorkstationType.WsType.NotDefined &&
                   bql.WorkstationType.Type != WorkstationType.WsType.InventoryRead &&
                   this.bsg;
            // Bookmarks are shown whenever a parent layout manager exists in supervisor mode, but
            // they stay disabled unless the type rules allow them and BookmarkIndex is negative,
            // so a workstation that already has a bookmark cannot add another.
            brr.Visible = layout.ParentLayoutManager != null && bsg;
            brr.Enabled = bCanManageBookmarks && BookmarkIndex < 0;
        }
    }

    void bt_view_detail_Click( object sender, EventArgs eventArgs )
    {
        Expand = false;
    }

    void bt_collapse_ItemPanel_Click( object sender, EventArgs e )
    {
        Expand = true;
    }

    /// <summary>
    /// Deletion is handed to the parent layout; nothing happens if the control is not on a Layout.
    /// </summary>
    void bt_remove_Click( object sender, EventArgs eventArgs )
    {
        Layout layout = this.Parent as Layout;
        if( layout != null )
            layout.DeleteWorkstation( this );
    }
    #endregion
}
