/*
 * Draws a start point on a Layout as a rounded green box with one anchor square at its centre, and
 * lets the user select it, drag it, click its anchor or delete it from a context menu. Mouse
 * handlers change the parent layout's selection lists and move the control by the offset of the
 * grab point. OnConnectorClick raises ConnectorClick when the anchor is clicked. On mouse up,
 * SetXmlFilePos keeps the box inside the layout, grows the layout if needed, snaps to the grid and
 * writes the position, divided by zoom, into the serialization object. ScaleControl keeps a
 * running zoom that both drawing and saving depend on.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Properties;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using DevComponents.DotNetBar;

#endregion

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    [DesignTimeVisible(false)]
    public class StartPoint : PictureBox, IGridItem
    {
        /// <summary>
        /// This constant defines the default width of the workstations and statring points.
        /// </summary>
        public const int ConstWidth = 75;

        #region Private Fields

        /// <summary>
        /// Used both for the corner radius and as the side length of the anchor square in
        /// UpdatePictureBoxContent. ScaleControl sets it to 8 times the current zoom.
        /// </summary>
        private float cornerRadius = DefaultCornerRadius;
        private const float DefaultCornerRadius = 8f;

        /// <summary>
        /// Running product of every horizontal factor passed to ScaleControl. Screen positions and
        /// sizes are divided by it to get the unscaled values stored in the XML data.
        /// </summary>
        private float zoom = DefaultZoom;
        private const float DefaultZoom = 1f;
        /// <summary>
        /// Set by mouse enter, move, down and click, and cleared by mouse leave and at the end of
        /// every paint. The anchor square is therefore drawn only on the paint that follows a mouse
        /// event.
        /// </summary>
        private bool selected;
        private Connector connector;
        /// <summary>
        /// Client point where a drag grabbed the box. Point.Empty means no drag is in progress;
        /// OnMouseUp resets it to that.
        /// </summary>
        private PointF boxLocation = Point.Empty;
        /// <summary>
        /// Replaced in OnMouseDown by the layout's connections for this start point, so that a
        /// later move repaints those connections.
        /// </summary>
        private ConnectionCollection links = new ConnectionCollection();
        private StartPointXmlSerialize startPointXmlSerialize;
        private ContextMenuBar contextMenu;
        private ButtonItem items;
        private ButtonItem itemRemove;

        #endregion

        #region Events

        /// <summary>
        /// Raised only by OnConnectorClick, with the centre connector as argument.
        /// </summary>
        public event ConnectorClickEventHandler ConnectorClick;

        #endregion 

        #region Properties

        public Connector Connector => connector;

        public int Id => startPointXmlSerialize.Id;

        public StartPointXmlSerialize StartPointXmlSerialize => startPointXmlSerialize;

        #endregion

        #region Contructors

        /// <param name="startPointXmlSerialize"> initial startPoint info</param>
        /// <summary>
        /// Constructs <see cref="StartPoint"/> instance with specified parameters.
        /// </summary>
        public StartPoint(StartPointXmlSerialize startPointXmlSerialize)
        {
            // Builds the context menu before any styles are set.
            InitializeComponent();
            this.startPointXmlSerialize = startPointXmlSerialize;

            // Resizing does not force a full repaint; OnSizeChanged only moves the anchor zone.
            SetStyle(ControlStyles.ResizeRedraw, false);
            BackColor = Color.White;

            SetStyle(ControlStyles.Selectable, true);

            // If you want to make your class fully transparent, then specify User Paint and transparent color in the constructors.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);      // Don't bother painting anything outside of Paint()
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);    // Hook built-in double-buffering  

            DoubleBuffered = true;
            TabStop = true;

            // Must exist before UpdatePictureBoxContent runs, because that method writes the
            // connector's AnchorZone.
            connector = new Connector(this, ConnectorType.Center);
            UpdatePictureBoxContent();
        }

        #endregion

        #region protected Method

        /// <summary>
        /// Also the base for ScaleControl: the new size is always this 75 by 75 default times zoom,
        /// never the current size times the factor.
        /// </summary>
        protected override Size DefaultSize => new Size(ConstWidth, ConstWidth);

        /// <summary>
        /// Raises the <see cref="Control.LocationChanged"/> event, and updates links.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {

            base.OnLocationChanged(e);

            // Nothing is repainted unless the control sits in a Layout and connections were loaded
            // by a mouse press.
            if (Parent is Layout layout && links.Count > 0)
            {
                var area = Rectangle.Empty;

                for (int i = 0; i < links.Count; i++)
                {
                    // An empty area is seeded with the first link's rectangle, because a union
                    // with Rectangle.Empty would also cover the origin.
                    if (area == Rectangle.Empty)
                    {
                        area = Rectangle.Round(links[i].GetUpdateRectangle());
                    }
                    else
                    {
                        area = Rectangle.Union(area, Rectangle.Round(links[i].GetUpdateRectangle()));
                    }
                }

                // While the layout is scaling, the combined area is computed but not invalidated.
                if (!layout.ScaleAction) layout.Invalidate(area); 
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Nothing is painted while the layout scales or when the parent is not a Layout, not
            // even the base PictureBox content.
            if (Parent is Layout layout && !layout.ScaleAction)
            {
                pe.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                pe.Graphics.InterpolationMode = InterpolationMode.Low;
                pe.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

                base.OnPaint(pe);

                // Paint box area
                float cornerRadiusOutting = 5 * zoom, borderSize, Offset;
                // With zoom 1 on a 75 by 75 control, the box starts at (1,1), is 71 by 71, and its
                // corner radius is 5 minus 1, so 4.
                borderSize = 4 * zoom;
                Offset = zoom;

                var location = new PointF(ClientRectangle.X + Offset, ClientRectangle.Y + Offset);
                SizeF size = new SizeF(ClientRectangle.Width - borderSize, ClientRectangle.Height - borderSize);
                RectangleF area = new RectangleF(location, size);
                GraphicsPath graphicsPath = Workstation.DrawRoundRect(location.X, location.Y, size.Width, size.Height, cornerRadiusOutting - Offset);
                // Same geometry as graphicsPath. One path is filled and the other is stroked with
                // the border pen.
                GraphicsPath graphicsPathConnectorArea = Workstation.DrawRoundRect((ClientRectangle.X + Offset), (ClientRectangle.Y + Offset), (ClientRectangle.Width - borderSize), (ClientRectangle.Height - borderSize), (cornerRadiusOutting - Offset));

                Color colorBorder = Color.Gainsboro;
                Color beginColor = Color.ForestGreen;
                Color beginColorSelected = Color.LawnGreen;
                Color endColor = Color.LimeGreen;

                Pen threadBorder = new Pen(colorBorder, borderSize);
                Pen penBorderConnectorArea = new Pen(colorBorder, 1 * zoom);
                LinearGradientBrush brushConnectorArea = new LinearGradientBrush(area, beginColor, beginColorSelected, 315);
                LinearGradientBrush brushConnectorAreaSelected = new LinearGradientBrush(area, beginColorSelected, endColor, 315);

                if (layout != null)
                {
                    // A start point in the layout's selection gets the lighter gradient, from
                    // LawnGreen to LimeGreen.
                    if (!layout.SelectedStartPoint.Contains(this))
                    {
                        pe.Graphics.FillPath(brushConnectorArea, graphicsPathConnectorArea);
                    }
                    else
                    {
                        pe.Graphics.FillPath(brushConnectorAreaSelected, graphicsPathConnectorArea);
                    }                    
                }
                else
                {
                    pe.Graphics.FillPath(brushConnectorArea, graphicsPathConnectorArea);
                }
            
                pe.Graphics.DrawPath(threadBorder, graphicsPath);

                // The anchor square is drawn only when the layout is editable, not in Filled mode,
                // and the selected flag is set.
                if (!layout.ReadOnly)
                {
                    if (layout.Mode != WorkflowMode.Filled)
                    {
                        // Paint connection points
                        if (selected)
                        {
                            pe.Graphics.FillRectangle(Brushes.White, connector.AnchorZone.X, connector.AnchorZone.Y, connector.AnchorZone.Width, connector.AnchorZone.Height);
                            pe.Graphics.DrawRectangle(penBorderConnectorArea, connector.AnchorZone.X, connector.AnchorZone.Y, connector.AnchorZone.Width, connector.AnchorZone.Height);
                        }
                    }
                }
                // Cleared here so the anchor disappears on the next paint unless a mouse event
                // sets the flag again.
                selected = false;

                // Each pen, brush and path is created on every paint and released here.
                threadBorder.Dispose();
                penBorderConnectorArea.Dispose();
                brushConnectorArea.Dispose();
                brushConnectorAreaSelected.Dispose();
                graphicsPath.Dispose();
                graphicsPathConnectorArea.Dispose();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Centres the anchor zone again for the new client size.
            UpdatePictureBoxContent();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Layout layout = Parent as Layout;

            base.OnMouseMove(e);
            selected = true;

            if (layout != null && !layout.ReadOnly)
            {
                if (layout.Mode != WorkflowMode.Filled)
                {
                    // Over the anchor the cursor becomes a cross for starting a connection.
                    // Elsewhere it shows a move cursor and drags the box.
                    if (connector != null && connector.AnchorZone.Contains(e.Location))
                    {
                        Cursor = Cursors.Cross;
                    }
                    else
                    {
                        Cursor = Cursors.SizeAll;
                        if (boxLocation != Point.Empty)
                        {
                            Point location = Location;
                            // e is relative to the control, so adding its offset from the grab
                            // point keeps the cursor on the same spot. For example, Location
                            // (100,50), grab (10,10) and mouse at (15,12) move the box to
                            // (105,52).
                            float x = location.X + (e.X - boxLocation.X);
                            float y = location.Y + (e.Y - boxLocation.Y);

                            Location = Point.Round(new PointF(x, y));
                        }
                    }
                }
                else
                {
                    Cursor = Cursors.Arrow;
                }
            }
            else
            {
                Cursor = Cursors.Arrow;
            }

            if (layout != null && !layout.ScaleAction) Invalidate(false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Layout layout;
            selected = true;

            layout = Parent as Layout;
            if (layout != null)
            {
                layout.Focus();
                // Loads this point's connections so that OnLocationChanged can repaint them while
                // dragging.
                links = layout.Connections[this];

                // Ctrl with multi-select in Filled mode keeps the current selection. Otherwise
                // every selected item is invalidated, so its highlight is erased, and then all
                // three selection lists are cleared.
                if ((Control.ModifierKeys == Keys.Control) && (layout.MultiSelect && layout.Mode == WorkflowMode.Filled))
                {

                }
                else
                {
                    foreach (Workstation workstation in layout.SelectedWorkstations)
                    {
                        workstation.Invalidate(false);
                    }
                    foreach (StartPoint startPoint in layout.SelectedStartPoint)
                    {
                        startPoint.Invalidate(false);
                    }

                    foreach (Connection connection in layout.SelectedConnections)
                    {
                        Rectangle area = Rectangle.Round(connection.GetUpdateRectangle());
                        layout.Invalidate(area);
                    }

                    layout.SelectedWorkstations.Clear();
                    layout.SelectedConnections.Clear();
                    layout.SelectedStartPoint.Clear();
                }

                // A press toggles this point in the selection. After a plain press the lists are
                // empty, so the point is always added.
                if (!layout.SelectedStartPoint.Contains(this))
                {
                    layout.SelectedStartPoint.Add(this);
                }
                else
                {
                    layout.SelectedStartPoint.Remove(this);
                }

                // Repaints the invalidated areas at once, then clears the layout's current
                // workstation.
                layout.Update();
                layout.CurrentWorksation = null;
            }

            // The grab point is only recorded when the press lands outside the anchor zone; a press
            // on the anchor zone leaves it empty.
            if (boxLocation == Point.Empty)
            {
                if (!connector.AnchorZone.Contains(e.Location))
                {
                    boxLocation = new Point(e.X, e.Y);
                }
                else
                {
                    boxLocation = Point.Empty;
                }

                if (layout != null && !layout.ScaleAction) Refresh();
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends any drag before the position is checked and saved.
            boxLocation = Point.Empty;

            base.OnMouseUp(e);

            // Saving Last Pos for Xml file config:
            SetXmlFilePos();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Layout layout;
            selected = false;

            base.OnMouseLeave(e);

            if (Parent is Layout)
            {
                layout = (Layout)Parent;
                if (!layout.ScaleAction) Refresh();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Layout layout;
            selected = true;

            base.OnMouseEnter(e);

            if (Parent is Layout)
            {
                layout = (Layout)Parent;
                if (!layout.ScaleAction) Refresh();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Layout layout = Parent as Layout;

            selected = true;

            if (!layout.ReadOnly)
            {
                if (layout.Mode != WorkflowMode.Filled)
                {
                    if (connector != null)
                    {
                        RectangleF area = connector.AnchorZone;
                        if (area.Contains(e.Location))
                        {
                            OnConnectorClick(connector);
                        }
                    }
                }
            }
            base.OnMouseClick(e);
            if (layout != null && !layout.ScaleAction) Refresh();
        }

        /// <summary>
        /// Spécifie comment le controle va s'adapter lors qu'il changement de dimention
        /// </summary>
        /// <param name="factor">"Se reférer à la bibliothèque .NET Framework </param>
        /// <param name="specified">"Se reférer à la bibliothèque .NET Framework </param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Only scaling that includes the location changes zoom. A size-only scale is ignored.
            if ((specified & BoundsSpecified.X) == BoundsSpecified.X
                                                     || (specified & BoundsSpecified.Y) == BoundsSpecified.Y)
            {
                // Factors multiply: two scales by 2 give zoom 4 and a corner radius of 32.
                zoom *= factor.Width;
                cornerRadius = DefaultCornerRadius * zoom;

                // Adapt this control to any changements
                base.ScaleControl(factor, BoundsSpecified.Location);
                // Setting Size raises OnSizeChanged, which uses the cornerRadius set above, so the
                // anchor is rebuilt at the new scale. With zoom 2 the size becomes 150 by 150.
                this.Size = Size.Round(new SizeF(this.DefaultSize.Width * this.zoom, this.DefaultSize.Height * this.zoom));
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches the menu from this control before disposing it.
            if (contextMenu != null)
            {
                contextMenu.SetContextMenuEx(this, null);
                contextMenu.Dispose();
                contextMenu = null;
            }

            if (items != null)
            {
                // The popup handler is removed before the item is disposed.
                items.PopupOpen -= OnItemRemove_OnPopupOpen;
                items.Dispose();
                items = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the ConnectorClick event.
        /// </summary>
        internal virtual void OnConnectorClick(Connector connector)
        {
            ConnectorClick?.Invoke(this, new ConnectorEventArgs(connector));
        }

        /// <summary>
        /// Called on every mouse up, and internal so the layout code can call it too.
        /// </summary>
        internal void SetXmlFilePos()
        {
            // Update/Save Control Location into XML for Layout Gamme File
            if (Parent is Layout layout)
            {
                Point location = this.Location;

                // Keep the control inside the layout and enlarge the layout when the control gets near its edges
                int right = location.X + Width + (int)ValvoNia.Base.Tools.Math.Round((double)(100f * zoom), false);
                int bottom = location.Y + Height + (int)ValvoNia.Base.Tools.Math.Round((double)(100f * zoom), false);
                int horizontal = 0;
                int vertical = 0;

                // A negative coordinate moves the box back to 0 on that axis. The layout grows
                // only when a coordinate is not negative but its margin edge passes the layout
                // size.
                if (location.X < 0)
                {
                    horizontal = -1;
                }
                else if (right > layout.Width)
                {
                    horizontal = 1;
                }

                if (Location.Y < 0)
                {
                    vertical = -1;
                }
                else if (bottom > layout.Height)
                {
                    vertical = 1;
                }

                // When X is negative, Y is reset to 0 in the same step if it is also negative.
                if (horizontal == -1)
                {
                    Location = new Point(0, vertical == -1 ? 0 : Location.Y);
                }
                else if (vertical == -1)
                {
                    Location = new Point(Location.X, 0);
                }

                if (horizontal == 1)
                {
                    // The new layout size is divided by zoom so it is stored in unscaled units.
                    layout.LayoutWidth = (int)ValvoNia.Base.Tools.Math.Round((double)(right / zoom), false);
                }

                if (vertical == 1)
                {
                    layout.LayoutHeight = (int)ValvoNia.Base.Tools.Math.Round((double)(bottom / zoom), false);
                }

                // Snaps the control to the grid, then takes the grid position again and divides it
                // by zoom. For example, with zoom 2 a grid position of (200,100) is stored as
                // (100,50).
                UpdateGridLocation();

                var p = layout.GetGridPos(new PointF(Location.X, Location.Y));

                Point newLocation = Point.Round(new PointF(p.X / zoom, p.Y / zoom));

                // The serialized position is written only when it changed and the layout is
                // editable and not in Filled mode. The on-screen move and snap happen in every
                // mode.
                if (newLocation != new Point(startPointXmlSerialize.X, startPointXmlSerialize.Y))
                {
                    if (!layout.ReadOnly)
                    {
                        if (layout.Mode != WorkflowMode.Filled)
                        {
                            startPointXmlSerialize.X = newLocation.X;
                            startPointXmlSerialize.Y = newLocation.Y;
                        }
                    }
                }
            }
        }

        private void UpdatePictureBoxContent()
        {
            // With a 75 by 75 client area and radius 8, the centre is at 37.5, so the anchor
            // square is 8 by 8 at (33.5,33.5).
            var horizontal = (ClientRectangle.X + ClientRectangle.Width) / 2f;
            var vertical = (ClientRectangle.Y + ClientRectangle.Height) / 2f;
            var point = new PointF(horizontal - (cornerRadius / 2f), vertical - (cornerRadius / 2f));
            var size = new SizeF(cornerRadius, cornerRadius);

            connector.AnchorZone = new RectangleF(point, size);
        }


        /// <summary>
        /// Asks the parent layout to delete this start point. Nothing happens outside a Layout.
        /// </summary>
        void OnItems_Click(object sender, EventArgs e)
        {
            if (Parent is Layout layout) layout.DeleteStartPoint(this);
        }

        #endregion

        #region Private Metods
        /// <summary>
        /// Builds a context menu whose single popup item holds one translated Delete entry, wired
        /// to OnItems_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.items = new DevComponents.DotNetBar.ButtonItem();
            this.itemRemove = new DevComponents.DotNetBar.ButtonItem();

            // 
            // Connection Context Menu
            // 
            this.contextMenu.SetContextMenuEx(this, this.items);
            this.contextMenu.AntiAlias = true;
            this.contextMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.items });
            this.contextMenu.Location = new System.Drawing.Point(100, 180);
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(281, 25);
            this.contextMenu.Stretch = true;
            this.contextMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.contextMenu.TabIndex = 0;
            this.contextMenu.TabStop = false;
            this.contextMenu.Text = "";

            // 
            // Item
            // 
            this.items.AutoCollapseOnClick = true;
            this.items.AutoExpandOnClick = true;
            this.items.Name = "items";
            this.items.Text = "";
            this.items.PopupOpen += OnItemRemove_OnPopupOpen;

            // 
            // Item Remove
            // 
            this.itemRemove.Click += OnItems_Click;
            this.itemRemove.Icon = ElnoRa.Data.Alridex.Properties.Resources.Remove;
            this.itemRemove.Name = "itemRemove";
            this.itemRemove.Text = Traduction.TradWord("Delete");
            this.items.SubItems.Add(this.itemRemove);
        }

        void OnItemRemove_OnPopupOpen(object sender, PopupOpenEventArgs e)
        {
            Layout layout = Parent as Layout;
            // Checked each time the popup opens, so Delete follows the layout's current read-only
            // state and mode. It is enabled only in Setting mode.
            this.itemRemove.Enabled = !layout.ReadOnly && layout.Mode == WorkflowMode.Setting;
        }
        #endregion 

        #region IGridItem Membres

        public override void Refresh()
        {
            // Suppresses every direct refresh while the parent layout is scaling. Outside a Layout
            // it always refreshes.
            if (!(Parent is Layout layout) || !layout.ScaleAction) base.Refresh();
        }

        public void UpdateGridLocation()
        {
            if (Parent is Layout layout)
            {
                // Moves the control to the grid position the layout returns for its current
                // location, rounded to whole pixels.
                Location = Point.Round(layout.GetGridPos(new PointF(Location.X, Location.Y)));
            }
        }
        #endregion 
    }
}
