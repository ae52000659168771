/*
 * A PictureBox-based tile that draws one workstation on a layout grid, backed by a WorkstationItem
 * whose view row supplies its data and bookmark. Setters that change what is drawn repaint the
 * tile only when its parent is a Layout that is not in the middle of a scale action, so a batch
 * rescale can defer drawing. Expand switches the tile between collapsed and expanded: it swaps the
 * menu button icons and menu items, raises the tile in z-order, and saves the new state in design
 * mode before the tile is repositioned. Connectors are reached by side through the indexer, and
 * event subscriptions use lock-free compare-and-swap loops.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using ZalneBex;
using ZalneBex.Enums;
using ElnoRa.ZoneControl;
using NormeLin.Base.Extensions;
using NormeLin.Plm;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Cad;

using WorkstationView = NormeLin.Plm.WorkstationView;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    [DebuggerDisplay("Text={this.WorkstationItem.Text}"), DesignTimeVisible(false)]
    public partial class Workstation : PictureBox, IGridItem
    {
        public const float ConstWidth = 175f;
        private const float ConstHeaderHeight = 75f;
        private const float ConstButtonSize = 30f;
        private const float ConstIconSize = 20f;
        private const float ConstSpacing = 8f;

        /// <summary>
        /// The setter only stores the item and does not repaint, so callers that change the item
        /// must refresh the tile themselves.
        /// </summary>
        public ElnoRa.Data.Alridex.LayoutGamme.ItemList.WorkstationItem WorkstationItem
        {
            get { return workstationItem; }
            set
            {
                workstationItem = value;
            }
        }
        /// <summary>
        /// Returns null until a WorkstationItem is assigned, so callers and the bookmark properties
        /// below depend on an item being set first.
        /// </summary>
        public NormeLin.Plm.WorkstationView.WorkstationViewRow WorkstationViewRow
        {
            get
            {
                if (workstationItem != null)
                {
                    return this.workstationItem.WorkstationViewRow;
                }
                return null;
            }            
        }
        private DpiManager dpiManager;

        public string ToolingBoxText
        {
            get { return toolingBoxText; }
            set
            {
                toolingBoxText = value;
                // When the parent is not a Layout, no repaint is requested. Invalidate queues the
                // paint, unlike Icon and WsState, which call Refresh and paint at once.
                Layout i = (this.Parent as Layout);
                if (i != null && !i.ScaleAction)
                {
                    this.Invalidate();
                }
            }
        }

        public ToolingCollection ToolingList
        {
            get { return toolingCollection; }
            set { toolingCollection = value; }
        }

        public Icon Icon
        {
            get { return icon; }
            // Refresh repaints synchronously, so the new icon shows before the setter returns,
            // unless a scale action on the parent Layout suppresses it.
            set { icon = value; Layout i = (this.Parent as Layout); if (i != null && !i.ScaleAction) { this.Refresh(); } }
        }

        public int WsState
        {
            get { return state; }
            set
            {
                state = value;
                Layout i = (this.Parent as Layout);
                if (i != null && !i.ScaleAction)
                {
                    this.Refresh();
                }
            }
        }

        public bool Expand
        {
            get { return expand; }
            set
            {
                // When the tile cannot expand, setting true is ignored, and setting false is
                // ignored unless the tile is currently expanded. For example, with expand true and
                // CanExpand() false, value false gives (false || false), which is false, so the
                // collapse still goes through.
                if (!CanExpand() && (value || !expand))
                {
                    return;
                }
                // The setter acts only on a real change, so setting the same value again neither
                // persists nor moves the tile.
                if (expand != value)
                {
                    expand = value;

                    Layout vl = this.Parent as Layout;
                    if (expand)
                    {                            
                        this.buttonZoneMenu.Icon = manager.ElnoRa_Data_LayoutGamme_Up;
                        this.exMenuItem.Visible = false;
                        this.openMenuItem.Visible = true;
                        this.buttonZoneMenu.IconOver = this.manager.ElnoRa_Data_LayoutGamme_UpOper;
                        if (vl != null)
                        {
                            // Index 0 is the front of the z-order, so the taller expanded tile
                            // draws over its neighbours.
                            vl.Controls.SetChildIndex(this, 0);
                        }
                    }
                    else
                    {
                        this.buttonZoneMenu.Icon = manager.ElnoRa_Data_LayoutGamme_Down;
                        this.exMenuItem.Visible = true;                  
                        this.openMenuItem.Visible = false;                           
                        this.buttonZoneMenu.IconOver = this.manager.ElnoRa_Data_LayoutGamme_DownOver;
                        // On collapse, the rectangles of the tooling button and checkbox zones are
                        // emptied, so no zone keeps the area it had in the expanded layout.
                        foreach (ButtonZone bb in buttonZones)
                        {
                            bb.Bound = RectangleF.Empty;                                
                        }
                        foreach (CheckBoxZone bb in checkBoxZones)
                        {
                            bb.Bound = RectangleF.Empty;
                        }
                    }
                    // The state is saved to the serialized item only when there is no Layout
                    // parent, or the layout is editable and in Design mode. In any other mode the
                    // toggle is visual only and is not stored.
                    if (vl == null || (!vl.ReadOnly && vl.Mode == WorkflowMode.Design))
                    {
                        this.workstationItem.WorkstationXmlSerialize.ToolingItemExpand = expand;
                    }
                    // The tile is repositioned after the icons, menus and saved state have been
                    // updated, so the new layout reflects the new expand value.
                    this.SetPictureBoxLocation();
                }
            }
        }

        protected override System.Drawing.Size DefaultSize
        {
            get
            {
                // The height is spaceY plus toolingBottomMargin and the width is workstationWidth,
                // rounded to whole pixels from floats.
                return System.Drawing.Size.Round(new SizeF(workstationWidth, spaceY + toolingBottomMargin));
            }
        }

        /// <summary>
        /// The getter adds the parent's AutoScrollPosition, which holds negative offsets when
        /// scrolled. With Location (100,50) and AutoScrollPosition (0,-30), the getter returns
        /// (100,20). The setter subtracts the same offset, so setting (100,20) gives back Location
        /// (100,50). Without a scrollable parent, Location is used unchanged.
        /// </summary>
        public Point TrueLocation
        {
            get
            {
                ScrollableControl b = (this.Parent as ScrollableControl);
                if (b != null)
                {
                    Point point = b.AutoScrollPosition;
                    return point = new Point(this.Location.X + point.X, this.Location.Y + point.Y);
                }
                return Location;
            }
            set
            {
                ScrollableControl b = (this.Parent as ScrollableControl);
                if (b != null)
                {
                    Point point = b.AutoScrollPosition;
                    Location = new Point(value.X - point.X, value.Y - point.Y);
                }
                else
                {
                    Location = value;
                }
            }
        }

        /// <summary>
        /// Maps each side to its connector field. Any ConnectorType outside the four sides returns
        /// null, so callers must handle null.
        /// </summary>
        public Connector this[ConnectorType connectorType]
        {
            get
            {
                switch (connectorType)
                {
                    case ConnectorType.Down:
                        return connectorDown;
                    case ConnectorType.Left:
                        return connectorLeft;
                    case ConnectorType.Right:
                        return connectorRight;
                    case ConnectorType.Up:
                        return connectorUp;
                    default:
                        return null;
                }
            }
        }
        private bool expand;
        private bool mouseOver;
        private bool isPainting;
        private int state;
        private RectangleF controlBounds;
        private RectangleF headerBounds;
        private RectangleF toolingHeaderBounds;
        private Icon icon;
        private Connector connectorUp, connectorDown, connectorRight, connectorLeft;
        
        /// <summary>
        /// A change is pushed to the Enabled flag of every zone in buttonZones, so the tooling
        /// buttons follow the permission. Setting the same value again does nothing.
        /// </summary>
        public bool CanDeleteTooling
        {
            get { return bCanDeleteTooling; }
            set
            {
                if (bCanDeleteTooling != value)
                {
                    bCanDeleteTooling = value;
                    for (int i = 0; i < this.buttonZones.Count; i++)
                    {
                        buttonZones[i].Enabled = bCanDeleteTooling;
                    }
                }
            }
        }
        private ElnoRa.Data.Alridex.LayoutGamme.ItemList.WorkstationItem workstationItem;
        private bool unbookmark;

        /// <summary>
        /// The setter only stores the flag and triggers no repaint or menu update.
        /// </summary>
        public bool CanOpen
        {
            get { return bCanOpen; }
            set
            {
                if (bCanOpen != value)
                {
                    bCanOpen = value;
                }
            }
        }

        public bool CanOpenLayout
        {
            get { return bCanOpenLayout; }
            set
            {
                if (bCanOpenLayout != value)
                {
                    bCanOpenLayout = value;
                }
            }
        }

        public int BookmarkIndex
        {
            // The bookmark is read from the WS_BKMRK column, with -1 as the fallback when it
            // cannot be converted. Both the getter and the setter go through WorkstationViewRow,
            // so a WorkstationItem must be assigned first.
            get { return this.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32(-1); }
            set { this.WorkstationViewRow.WsRow.WS_BKMRK = value; }
        }

        public bool IsBookmarked
        {
            // Any index of 0 or more counts as bookmarked, and -1 means no bookmark.
            get { return BookmarkIndex >= 0; }
        }

        public bool CanDelete
        {
            get { return bCanDelete; }
            set
            {
                if (this.bCanDelete != value)
                {
                    this.bCanDelete = value;
                }
            }
        }

        private Pen rectPen;
        private GraphicsPath rectPath, rectBorderPath, rectTopPath, rectBottomPath, rectToolingPath;
        private LinearGradientBrush brushFillPath, brushSelectedFillPath;
        private StringFormat textFormat;
        private Font textFont;
        private ContextMenuBar menuContext;
        private ButtonItem openFileMenuItem, refreshMenuItem, removeMenuItem, exMenuItem, openMenuItem, toolingCyclesMenuItem, updateTimesMenuItem, bookmarkMenuItem, buttonItem;
        private SuperTooltipInfo superTooltipInfo;
        private SuperTooltip superTooltip;
        private SuperTooltipInfo superTooltipInfo2;
        private SuperTooltip superTooltip2;
        private ZoneControl.ZoneControlManager zoneControlManager;
        private ZoneControl.ZoneControl zoneControl1, zoneControl2;
        private ZoneControl.ButtonZone buttonZoneMenu;
        private ZoneControl.ImageZone checkBoxZone;


        private bool startDragMove;
        private EventHandler dragStart;
        private ConnectorClickEventHandler connectorClick;
        private DragDropToolingEventHandler dragDropTooling;
        private WorkstationEventHandler worstationDoubleClick;
        private EventHandler openLayout;
        private WorkstationEventHandler editWorkstationTimes;
        private WorkstationEventHandler bookmarkEvent;
        private ProductionToolingRemovedEventHandler toolingRemovedEvent;
        private WorkstationPopupOpenEventHandler popupOpenEvent;
        private WorkstationEventHandler wsRefreshEvent;

        /// <summary>
        /// Supplies the up and down icons and their hover variants that Expand puts on the menu
        /// button.
        /// </summary>
        private WorkstationIcon manager;

        /// <summary>
        /// Add and remove use a compare-and-swap loop. The loop reads the current delegate, builds
        /// the combined or reduced delegate, and stores it only if the field still holds what was
        /// read; otherwise it retries. This way concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler DragStart
        {
            add
            {
                EventHandler original;
                EventHandler current = this.dragStart;
                do
                {
                    original = current;
                    EventHandler value2 = (EventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.dragStart, value2, original);
                }
                while (current != original);
            }
            remove
            {
                EventHandler original;
                EventHandler current = this.dragStart;
                do
                {
                    original = current;
                    EventHandler value2 = (EventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.dragStart, value2, original);
                }
                while (current != original);
            }
        }        

        /// <summary>
        /// The same lock-free subscription pattern as DragStart, applied to the connectorClick
        /// delegate.
        /// </summary>
        public event ConnectorClickEventHandler ConnectorClick
        {
            add
            {
                ConnectorClickEventHandler original;
                ConnectorClickEventHandler current = this.connectorClick;
                do
                {
                    original = current;
                    ConnectorClickEventHandler value2 = (ConnectorClickEventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<ConnectorClickEventHandler>(ref this.connectorClick, value2, original);
                }
                while (current != original);
            }
            remove
            {
                ConnectorClickEventHandler original;
                ConnectorClickEventHandler current = this.connectorClick;
                do
                {
                    original = current;
                    ConnectorClickEventHandler value2 = (ConnectorClickEventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<ConnectorClickEventHandler>(ref this.connectorClick, value2, original);
                }
                while (current != original);
            }
        }
    }
}
