/*
 * Builds one workstation tile for a layout surface and keeps its right-click menu in step with the
 * layout's state. The constructor first creates the menu items, zone controls, tooltips and four
 * connectors. It then copies the name, text and icon from the WorkstationItem, loads one
 * ToolingItem per tooling link, subscribes to changes on the item and its links, and finally
 * applies the scale. Each time the menu opens, OnContextMenuPopupOpen raises
 * WorkstationContextMenuPopupOpen so subscribers can cancel it, then recomputes which items are
 * shown and enabled.
 */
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
    float workstationWidth = 175;
    float spaceY = 75;
    float toolingBottomMargin = 30;
    float toolingSpacing = 20;
    float toolingMarginTop = 8;
    bool bCanDeleteTooling = true;
    bool bCanOpen = true;
    PointF dragOffset = Point.Empty;
    ToolingCollection toolingCollection = new ToolingCollection();
    ToolingCollection tolingShowedCollection = new ToolingCollection();
    ConnectionCollection connectionCollection = new ConnectionCollection();
    /// <summary>
    /// Default label, with a line break between its two words; the constructor's last step passes
    /// the ToolingBoxText property through Traduction.TradWord.
    /// </summary>
    string toolingBoxText = "Liste des\nOutils";
    float controlHeight = 205;
    /// <summary>
    /// Starts at 1, meaning no zoom.
    /// </summary>
    float zoomLevel = 1F;

    Color backcolorHeading1 = Color.Gainsboro;
    Color forecolorHeading1 = Color.DarkGray;

    Color backcolorItem = Color.Gainsboro;
    Color forecolorItem = Color.LightGray;

    Color backcolorHeading2 = Color.WhiteSmoke;
    Color forecolorHeading2 = Color.WhiteSmoke;
    Color backcolorContent = Color.White;

    RectangleF textBounds = RectangleF.Empty;
    Rectangle imageBounds = Rectangle.Empty;
    float imageOffset = -1F;
    SizeF signalSize = SizeF.Empty;

    List<ButtonZone> buttonZones = new List<ButtonZone>();
    List<CheckBoxZone> checkBoxZones = new List<CheckBoxZone>();

    /// <summary>
    /// With bCanDelete and bCanOpen, these flags gate the Enabled state of menu items in
    /// OnContextMenuPopupOpen; they all start true.
    /// </summary>
    bool bCanConfigureTooling = true;
    bool bCanDelete = true;
    #endregion

    internal Workstation(WorkstationItem workstationItem, float scale, WorkstationIcon workstationIconParam,
        bool isCalledBySupervisor = false)
    {
        // Fetched first because the menu bar size below is converted through it.
        dpiManager = DpiManager.GetDefault();

        // The menu items and zones read their icons from manager, so it must be assigned before
        // they are built.
        this.manager = workstationIconParam;
        this.isCalledBySupervisor = isCalledBySupervisor;

        #region Context menu
        openFileMenuItem = new ButtonItem();
        openFileMenuItem.Name = "bt_file";
        openFileMenuItem.Icon = manager.Document;
        openFileMenuItem.Text = Traduction.TradWord( "Open the file" );
        // Opening the file from the menu runs the same handler as a double-click on the tile.
        openFileMenuItem.Click += OnWorstationDoubleClick;

        removeMenuItem = new ButtonItem();
        removeMenuItem.Icon = manager.Remove;
        removeMenuItem.Name = "bt_remove";
        removeMenuItem.Text = Traduction.TradWord( "Remove" );
        removeMenuItem.Click += bt_remove_Click;

        // The "Show the tools" item sets Expand to true, and openMenuItem below sets it back to
        // false; only this one starts visible.
        exMenuItem = new ButtonItem();
        exMenuItem.Icon = manager.ElnoRa_Data_LayoutGamme_Down;
        exMenuItem.Visible = true;
        exMenuItem.Name = "bt_view_cycle_detail";
        exMenuItem.Text = Traduction.TradWord( "Show the tools" );
        exMenuItem.Click += bt_collapse_ItemPanel_Click;

        openMenuItem = new ButtonItem();
        openMenuItem.Icon = manager.ElnoRa_Data_LayoutGamme_Up;
        openMenuItem.Visible = false;
        openMenuItem.Name = "bt_view_detail";
        openMenuItem.Text = Traduction.TradWord( "Hide the tools" );
        openMenuItem.Click += bt_view_detail_Click;

        // This item and the ones after it start hidden; OnContextMenuPopupOpen decides their
        // visibility every time the menu opens.
        toolingCyclesMenuItem = new ButtonItem();
        toolingCyclesMenuItem.Icon = manager.MENUS_TOOLBARS___DATA_Tooling_cycles;
        toolingCyclesMenuItem.Visible = false;
        toolingCyclesMenuItem.Name = "bt_ToolingCycles";
        toolingCyclesMenuItem.Text = Traduction.TradWord( "Tooling cycles" );
        toolingCyclesMenuItem.Click += OnOpenLayout;

        updateTimesMenuItem = new ButtonItem();
        updateTimesMenuItem.BeginGroup = true;
        updateTimesMenuItem.Icon = manager.EditTime;
        updateTimesMenuItem.Visible = false;
        updateTimesMenuItem.Name = "bt_UpdateHourWs";
        updateTimesMenuItem.Text = Traduction.TradWord( "Update the times" );
        updateTimesMenuItem.Click += OnEditWorkstationTimes;

        bookmarkMenuItem = new ButtonItem();
        bookmarkMenuItem.BeginGroup = true;
        bookmarkMenuItem.Icon = Resources.Bookmark;
        bookmarkMenuItem.Visible = false;
        bookmarkMenuItem.Name = "bt_UpdateBookmarks";
        bookmarkMenuItem.Text = Traduction.TradWord( "Bookmarks" );
        bookmarkMenuItem.Click += OnBookmark;

        refreshMenuItem = new ButtonItem();
        refreshMenuItem.BeginGroup = true;
        refreshMenuItem.Icon = Resources.refresh;
        refreshMenuItem.Visible = false;
        refreshMenuItem.Name = "bt_refresh_ws";
        refreshMenuItem.Text = Traduction.TradWord( "Refresh" );
        refreshMenuItem.Click += OnWsRefresh;

        // Root item with empty text that holds every sub-item; its PopupOpen event is where menu
        // visibility is recomputed.
        buttonItem = new ButtonItem();
        buttonItem.PopupOpen += OnContextMenuPopupOpen;
        buttonItem.AutoExpandOnClick = true;
        buttonItem.AutoCollapseOnClick = true;
        buttonItem.Name = "bt_context_menu";
        buttonItem.Text = "";
        buttonItem.SubItems.AddRange( new BaseItem[] { openFileMenuItem, removeMenuItem, exMenuItem, openMenuItem, toolingCyclesMenuItem, updateTimesMenuItem, bookmarkMenuItem, refreshMenuItem } );

        menuContext = new ContextMenuBar();
        menuContext.AntiAlias = true;
        menuContext.Items.AddRange( new BaseItem[] { buttonItem } );
        menuContext.Location = new Point( 100, 180 );
        menuContext.Name = "menuContext";
        menuContext.Size = dpiManager.Get( new Size( 281, 25 ) );
        menuContext.Stretch = true;
        menuContext.Style = eDotNetBarStyle.OfficeMobile2014;
        menuContext.TabIndex = 0;
        menuContext.TabStop = false;
        menuContext.Text = "";
        // Attaches buttonItem as this control's right-click menu.
        menuContext.SetContextMenuEx( this, buttonItem );
        #endregion

        #region Control zones
        // Both tooltip zones, the expand button and the status image are registered with one
        // manager bound to this control.
        zoneControlManager = new ZoneControlManager( this );
        zoneControl1 = new ElnoRa.ZoneControl.ZoneControl( zoneControlManager );
        zoneControl2 = new ElnoRa.ZoneControl.ZoneControl( zoneControlManager );
        zoneControlManager.ZoneControleCollection.Add( zoneControl1 );
        zoneControlManager.ZoneControleCollection.Add( zoneControl2 );

        buttonZoneMenu = new ButtonZone( zoneControlManager );
        buttonZoneMenu.Clic += OnIconExpandClick;
        buttonZoneMenu.Icon = manager.ElnoRa_Data_LayoutGamme_Down;
        buttonZoneMenu.IconOver = manager.ElnoRa_Data_LayoutGamme_DownOver;
        zoneControlManager.ZoneControleCollection.Add( buttonZoneMenu );

        // Status image built from three dot bitmaps: green, orange and red.
        checkBoxZone = new ImageZone( zoneControlManager, manager.DotGreen.ToBitmap(), manager.DotOrange.ToBitmap(), manager.DotRed.ToBitmap() );
        zoneControlManager.ZoneControleCollection.Add( checkBoxZone );

        superTooltip = new SuperTooltip();
        superTooltipInfo = new SuperTooltipInfo();
        // Each tooltip is bound to its zone's Provider. The second is capped at 58 wide and not
        // placed below the control.
        superTooltip.SetSuperTooltip( zoneControl1.Provider, superTooltipInfo );

        superTooltip2 = new SuperTooltip();
        superTooltip2.MaximumWidth = 58;
        superTooltip2.PositionBelowControl = false;
        superTooltipInfo2 = new SuperTooltipInfo();
        superTooltip2.SetSuperTooltip( zoneControl2.Provider, superTooltipInfo2 );
        #endregion

        this.workstationItem = workstationItem;
        this.Icon = this.workstationItem.Icon;
        this.Name = workstationItem.Name;
        this.Text = workstationItem.Text;
        // Tag holds the source item, so code that only has the control can get back to the data.
        this.Tag = workstationItem;

        connectorUp = new Connector( this, ConnectorType.Up );
        connectorDown = new Connector( this, ConnectorType.Down );
        connectorRight = new Connector( this, ConnectorType.Right );
        connectorLeft = new Connector( this, ConnectorType.Left );

        // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together put all drawing in
        // the paint handler on a back buffer. ResizeRedraw is false, so a resize does not repaint
        // the tile by itself.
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

        // Subscribed before the loop, so any ListChanged raised while the links are added already
        // reaches the handler.
        this.toolingCollection.ListChanged += OnWorkStationToolingCheckBoxChanged;
        // One ToolingItem is made per link, wrapping that link's ToolingRow.
        foreach( WorkstationView.ToolingLink toolingLink in this.workstationItem.WorkstationViewRow.ToolingLinkCollection )
        {
            this.toolingCollection.Add( new ToolingItem( toolingLink.ToolingRow ) );
        }
        this.workstationItem.PropertyChanged += OnWorkstationItemPropertyChanged;
        // Later edits to the item or its link list reach this tile through these subscriptions.
        this.workstationItem.WorkstationViewRow.ToolingLinkCollection.ListChanged += OnWorkStationToolingCollectionChanged;
        this.MouseDoubleClick += OnSizePositionChanged;

        // Restores the expanded or collapsed tooling state that was saved with the workstation.
        this.Expand = workstationItem.WorkstationXmlSerialize.ToolingItemExpand;

        // Only the location is scaled. For example, scale 1.5 moves a tile at (100, 40) to (150,
        // 60), and its size is left alone.
        ScaleControl( new SizeF( scale, scale ), BoundsSpecified.Location );
        ToolingBoxText = Traduction.TradWord( ToolingBoxText );
    }

    #region Events
    public delegate void WorkstationPopupOpenEventHandler( object sender, WorkstationPopupOpenEventArgs e );

    /// <summary>
    /// Lock-free accessor. It reads the current delegate, combines it with the new handler and
    /// swaps it in with CompareExchange. If another thread changed the field in between, the swap
    /// fails, returns the newer value, and the loop retries with it.
    /// </summary>
    public event WorkstationPopupOpenEventHandler WorkstationContextMenuPopupOpen
    {
        add
        {
            WorkstationPopupOpenEventHandler current = popupOpenEvent;
            WorkstationPopupOpenEventHandler previous;
            do
            {
                previous = current;
                WorkstationPopupOpenEventHandler combined = (WorkstationPopupOpenEventHandler)Delegate.Combine( previous, value );
                current = Interlocked.CompareExchange( ref popupOpenEvent, combined, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
        // Same retry loop with Delegate.Remove. Removing a handler that is not subscribed leaves
        // the list unchanged, and removing the last one leaves null.
        remove
        {
            WorkstationPopupOpenEventHandler current = popupOpenEvent;
            WorkstationPopupOpenEventHandler previous;
            do
            {
                previous = current;
                WorkstationPopupOpenEventHandler removed = (WorkstationPopupOpenEventHandler)Delegate.Remove( previous, value );
                current = Interlocked.CompareExchange( ref popupOpenEvent, removed, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
    }

    /// <summary>
    /// Same compare-exchange pattern as the popup event, for the refresh notification.
    /// </summary>
    public event WorkstationEventHandler WsRefreshEvent
    {
        add
        {
            WorkstationEventHandler current = wsRefreshEvent;
            WorkstationEventHandler previous;
            do
            {
                previous = current;
                WorkstationEventHandler combined = (WorkstationEventHandler)Delegate.Combine( previous, value );
                current = Interlocked.CompareExchange( ref wsRefreshEvent, combined, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
        remove
        {
            WorkstationEventHandler current = wsRefreshEvent;
            WorkstationEventHandler previous;
            do
            {
                previous = current;
                WorkstationEventHandler removed = (WorkstationEventHandler)Delegate.Remove( previous, value );
                current = Interlocked.CompareExchange( ref wsRefreshEvent, removed, previous );
            }
            while( !ReferenceEquals( current, previous ) );
        }
    }

    /// <summary>
    /// Raises the popup event first and copies its Cancel into the menu's arguments, so any
    /// subscriber can stop the menu from opening. If the menu is not cancelled, Parent is expected
    /// to be a Layout, since layout is used without a null check.
    /// </summary>
    void OnContextMenuPopupOpen( object sender, PopupOpenEventArgs e )
    {
        WorkstationPopupOpenEventArgs workstationPopupOpenEventArgs = OnWorstationContextMenuPopupOpen();
        e.Cancel = workstationPopupOpenEventArgs.Cancel;
        if( !workstationPopupOpenEventArgs.Cancel )
        {
            Layout layout = this.Parent as Layout;

            // "Show the tools" is offered only when IsToolingBoxVisible reports true; Refresh
            // appears only when the tile was built for the supervisor.
            exMenuItem.Visible = IsToolingBoxVisible();
            refreshMenuItem.Visible = isCalledBySupervisor;
            
            // Remove is enabled only when the layout is editable and bCanDelete is set, and it is
            // shown only in Setting mode.
            removeMenuItem.Enabled = ! layout.ReadOnly && bCanDelete;
            removeMenuItem.Visible = layout.Mode == WorkflowMode.Setting;

            openFileMenuItem.Enabled = bCanOpen;

            // Tooling cycles apply only to reference types: Ref and GroupRef.
            toolingCyclesMenuItem.Visible = workstationItem.WorkstationType.Type == WorkstationType.WsType.GroupRef || 
                          workstationItem.WorkstationType.Type == WorkstationType.WsType.Ref;

            toolingCyclesMenuItem.Enabled = bCanConfigureTooling;

            // Update the times needs Production mode, a type outside the six excluded kinds, and a
            // non-supervisor caller; its Enabled state comes from the subscribers' CanSaveTimes.
            updateTimesMenuItem.Visible = layout.Mode == WorkflowMode.Production && 
                workstationItem.WorkstationType.Type != WorkstationType.WsType.GroupRef &&
                workstationItem.WorkstationType.Type != WorkstationType.WsType.Ref &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.StartStop &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.CQCD  &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.NotDefined && 
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.InventoryRead &&
                   !this.isCalledBySupervisor;
            updateTimesMenuItem.Enabled = workstationPopupOpenEventArgs.CanSaveTimes;

            // Uses the same mode and type tests as the times item but requires the supervisor
            // caller instead. For example, an ordinary type in Production opened by the supervisor
            // gives true, so Bookmarks is enabled while BookmarkIndex is below 0, and Update the
            // times stays hidden.
            bool bCanManageBookmarks = layout.Mode == WorkflowMode.Production &&
                workstationItem.WorkstationType.Type != WorkstationType.WsType.GroupRef &&
                workstationItem.WorkstationType.Type != WorkstationType.WsType.Ref &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.StartStop &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.CQCD &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.NotDefined &&
                   workstationItem.WorkstationType.Type != WorkstationType.WsType.InventoryRead &&
                   this.isCalledBySupervisor;
            // Visibility needs a parent layout manager as well as the supervisor caller, and it
            // does not depend on mode.
            bookmarkMenuItem.Visible = layout.ParentLayoutManager != null && isCalledBySupervisor;
            bookmarkMenuItem.Enabled = bCanManageBookmarks && BookmarkIndex < 0;
        }
    }

    /// <summary>
    /// Handler of the "Hide the tools" item: collapses the tooling box.
    /// </summary>
    void bt_view_detail_Click( object sender, EventArgs eventArgs )
    {
        Expand = false;
    }

    /// <summary>
    /// Handler of the "Show the tools" item: expands the tooling box.
    /// </summary>
    void bt_collapse_ItemPanel_Click( object sender, EventArgs e )
    {
        Expand = true;
    }

    void bt_remove_Click( object sender, EventArgs eventArgs )
    {
        // Deletion goes through the parent layout; if the parent is not a Layout, nothing happens.
        Layout layout = this.Parent as Layout;
        if( layout != null )
            layout.DeleteWorkstation( this );
    }
    #endregion
}
