/*
 * Turns keyboard and mouse input on the layout panel into editing actions: deleting the selection,
 * selecting and toggling connections, dragging a new connection's end point, and resizing the
 * layout by its bottom and right edges. A resize is spread over three handlers. OnMouseMove sets
 * the cursor when the pointer is on an edge band. OnMouseDown reads that cursor to choose a
 * ResizeAction and stores the pointer-to-edge offset in ptToGripSize. OnMouseUp turns the edge
 * position into layout units, clamps it to the minimum size and applies it unless a handler
 * cancels. The selection lists are shared by the key and mouse handlers, and the event-raising
 * helpers do nothing when no handler is attached.
 */
using ElnoRa.Data.Alridex.Plan.DataControl;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Layout : Panel
    {
        #region "Override"

        /// <summary>
        /// Escape is handled whatever the mouse state, but Delete acts only when isMouseMove is
        /// false and the layout is in Normal mode.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                RemoveCurrentConnexion();
            }
            if (isMouseMove == false)
            {
                if (mode == WorkflowMode.Normal && e.KeyData == Keys.Delete)
                {
                    // startPoints holds the selected start points (SelectedStartPoint); they are
                    // deleted with the selected workstations and connections.
                    if (selectedConnections.Count > 0 || selectedWorkstations.Count > 0 || startPoints.Count > 0)
                    {
                        //Layout workstation
                        int i = selectedWorkstations.Count - 1;
                        Workstation workstation;
                        // Walking from the end keeps the remaining indices valid if
                        // DeleteWorkstation also takes the item out of selectedWorkstations.
                        while (i >= 0)
                        {
                            workstation = selectedWorkstations[i];
                            DeleteWorkstation(workstation);
                            i--;
                        }
                        // The list is cleared after the loop, so any entries the delete calls left
                        // behind do not stay selected.
                        selectedWorkstations.Clear();
                        //Delete startpoint
                        for (int j = startPoints.Count - 1; j >= 0; j--)
                        {
                            StartPoint startPoint;
                            startPoint = startPoints[j];
                            // DeleteStartPoint also deletes every outgoing connection of the start
                            // point, so these connections are gone before the selected-connection
                            // pass below.
                            DeleteStartPoint(startPoint);
                        }
                        startPoints.Clear();
                        //Delete Line
                        for (int j = selectedConnections.Count - 1; j >= 0; j--)
                        {
                            Connection conn = selectedConnections[j];
                            DeleteConnection(conn);
                        }
                        selectedConnections.Clear();
                    }
                    // Refresh runs on every Delete press in Normal mode, even when nothing was
                    // selected.
                    this.Refresh();
                }
            }
            base.OnKeyDown(e);
        }
        /// <summary>
        /// Three modes, checked in order: dragging a new connection, idle (hover detection on the
        /// edge bands), and an active resize, which reports the dragged edge position to listeners.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool moveHGrip;
            bool moveVGrip;
            base.OnMouseMove(e);

            //New connection
            if (connectionInstanceCreated != null)
            {
                connectionInstanceCreated.MoveEndTempPoint(e.Location);
                this.Cursor = Cursors.Arrow;
                // Update paints any pending invalid areas first, then only the rectangle around
                // the temporary connection is invalidated, which keeps redraws small while
                // dragging.
                this.Update();
                //Update rect
                this.Invalidate(Rectangle.Ceiling(connectionInstanceCreated.GetUpdateRectangle()));
                // Returning here skips all resize and cursor logic while a connection is being
                // drawn.
                return;
            }
            //Gene change cursor 
            moveHGrip = false;
            moveVGrip = false;


            if (resizeAction == ResizeAction.Null)
            {
                //---normal mode ---
                if (mode == WorkflowMode.Normal)
                {
                    // The edge band is three pixels wide: with Height 300, only Y values 296, 297
                    // and 298 qualify, and the same holds for X against Width.
                    if (e.Location.Y > (this.Height - 5) && e.Location.Y < this.Height - 1)
                    {
                        moveHGrip = true;
                    }

                    if (e.Location.X > (this.Width - 5) && e.Location.X < this.Width - 1)
                    {
                        moveVGrip = true;
                    }

                }



                //---resize mode---
            }
            else
            {

                //resize
                switch (resizeAction)
                {
                    case ResizeAction.Null:
                        break;
                    //Horizontal resizing
                    case ResizeAction.HResize:
                        moveHGrip = true;
                        moveVGrip = false;
                        // The panel is repainted on each mouse move while a resize is in progress.
                        this.Refresh();
                        break;
                    //Vertical resizing
                    case ResizeAction.VResize:
                        moveHGrip = false;
                        moveVGrip = true;
                        this.Refresh();
                        break;
                    //horizontal and vertical resizing 
                    case ResizeAction.HVResize:
                        moveHGrip = true;
                        moveVGrip = true;
                        this.Refresh();
                        break;

                }
            }


            if (resizeAction != ResizeAction.Null)
            {
                // Adding the offset stored in OnMouseDown gives the edge position rather than the
                // pointer position: with Width 400 and a press at X 397, the offset is 3, so the
                // pointer at X 500 reports an edge at X 503.
                OnGripResizingChanged(e.Location + ptToGripSize, resizeAction);
            }


            //gene change cursor
            if (moveHGrip && moveVGrip)
            {
                // Both bands at once means the bottom-right corner, so the diagonal cursor is
                // shown; OnMouseDown reads these cursors to choose the resize mode.
                this.Cursor = Cursors.SizeNWSE;
            }
            else
            {
                if (moveVGrip)
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else
                {
                    if (moveHGrip)
                    {
                        this.Cursor = Cursors.SizeNS;
                    }
                    else
                    {

                        this.Cursor = Cursors.Arrow;

                    }
                }
            }

        }
        /// <summary>
        /// Taking focus here is what lets OnKeyDown receive Delete and Escape after a click on the
        /// panel.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //Set focus
            this.Focus();

            bool gripResizing = false;

            if (mode == WorkflowMode.Normal)
            {
                //resize the same layout
                if (Cursor == Cursors.SizeNWSE)
                {
                    // The resize mode is chosen from the cursor left by the last OnMouseMove;
                    // SizeWE (right edge) gives VResize and SizeNS (bottom edge) gives HResize.
                    ptToGripSize = new Size(this.Width - e.Location.X, this.Height - e.Location.Y);
                    resizeAction = ResizeAction.HVResize;
                    gripResizing = true;
                }
                //resize the same line
                else if (Cursor == Cursors.SizeWE)
                {
                    ptToGripSize = new Size(this.Width - e.Location.X, 0);
                    resizeAction = ResizeAction.VResize;
                    gripResizing = true;
                }
                //resize the same line
                else if (Cursor == Cursors.SizeNS)
                {
                    ptToGripSize = new Size(0, this.Height - e.Location.Y);
                    resizeAction = ResizeAction.HResize;
                    gripResizing = true;
                }
            }

            if (gripResizing)
            {
                Refresh();
            }
            else
            {
                // Any press that does not start a resize ends a resize still pending, including
                // one a handler cancelled in OnMouseUp.
                ptToGripSize = Size.Empty;
                resizeAction = ResizeAction.Null;

                //MultiSelect
                if (!(ModifierKeys == Keys.Control && (multipleSelect || mode == WorkflowMode.Normal)))
                {
                    //remove gene connection select.
                    selectedConnections.Clear();

                    // The selected items are copied before the list is cleared, so each can still
                    // be invalidated and repainted as unselected.
                    Workstation[] workstations = new Workstation[selectedWorkstations.Count];
                    //save animation temp selected Workstation.
                    selectedWorkstations.CopyTo(workstations, 0);
                    selectedWorkstations.Clear();
                    for (int index = 0; index < workstations.Length; index++)
                    {
                        workstations[index].Invalidate();
                    }
                    //
                    StartPoint[] startingPoints = new StartPoint[startPoints.Count];
                    //
                    startPoints.CopyTo(startingPoints, 0);
                    //
                    startPoints.Clear();
                    for (int startPointIndex = 0; startPointIndex < startingPoints.Length; startPointIndex++)
                    {
                        startingPoints[startPointIndex].Invalidate();
                    }

                    //we force redraw.
                    this.Invalidate();
                }

                // A click on a connection toggles it in the selection, so Ctrl-clicking the same
                // connection twice selects and then deselects it.
                Connection connection = HitTest(new PointF(e.X, e.Y));
                if (connection != null)
                {
                    if (selectedConnections.Contains(connection))
                    {
                        //Remove an item if it was already added.
                        selectedConnections.Remove(connection);
                    }
                    else
                    {
                        //add the item to the collection.        
                        selectedConnections.Add(connection);
                    }
                    //we force redraw 
                    this.Invalidate();
                }
            }

            base.OnMouseDown(e);
            // The current workstation is reset after base.OnMouseDown, that is, after MouseDown
            // handlers have run.
            CurrentWorksation = null;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Nothing changes unless OnMouseDown started a resize.
            if (resizeAction != ResizeAction.Null)
            {
                // Compute size based on offset
                Point point = e.Location + ptToGripSize;

                // Converts pixels to layout units by dividing by scaleFactor; with scaleFactor 2 and
                // an edge at 801 px, the width becomes 400.5 rounded.
                int newLayoutWidth = (int)ValvoNia.Base.Tools.Math.Round(point.X / scaleFactor, false);
                // Both dimensions are computed whatever the mode; the switch below applies only
                // the one or ones the mode covers.
                int newLayoutHeight = (int)ValvoNia.Base.Tools.Math.Round(point.Y / scaleFactor, false);


                //--check size--
                int minWidth = MinWidth;
                int minHeight = MinHeight;

                if (newLayoutWidth < minWidth)
                {
                    newLayoutWidth = minWidth;
                }
                if (newLayoutHeight < minHeight)
                {
                    newLayoutHeight = minHeight;
                }

                // Call external size changing event handler
                ResizingChangingEventArgs args = new ResizingChangingEventArgs(new Size(newLayoutWidth, newLayoutHeight), resizeAction);
                // Handlers may cancel the resize or change args.Size and args.ResizeAction; the
                // values read back from args are the ones applied.
                OnResizingChanging(args);
                // Keep resizing mode if cancelled
                if (args.Cancel == false)
                {
                    //Resize it 
                    if (args.ResizeAction != ResizeAction.Null)
                    {
                        // HResize sets only the height (bottom edge) and VResize only the width
                        // (right edge).
                        switch (args.ResizeAction)
                        {
                            case ResizeAction.HResize:
                                LayoutHeight= args.Size.Height;
                                
                                break;
                            case ResizeAction.VResize:
                                LayoutWidth = args.Size.Width;
                                break;
                            case ResizeAction.HVResize:
                                LayoutHeight = args.Size.Height;
                                LayoutWidth = args.Size.Width;
                                break;
                            default:
                                break;
                        }
                       
                        // The resize ends only when it was applied; after a cancel, or when a
                        // handler sets the action to Null, resizeAction stays set until the next
                        // press.
                        resizeAction = ResizeAction.Null;
                        // Point.Empty with Null tells grip listeners that the resize has ended.
                        OnGripResizingChanged(Point.Empty, ResizeAction.Null);
                        Refresh();
                    }
                }
            }
            base.OnMouseUp(e);
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Connection connection = null;

                // The hit test uses the current cursor position in client coordinates rather than
                // e.Location.
                Point cursorPosition = PointToClient(Control.MousePosition);
                //Left Button 
                base.OnDoubleClick(e);
                connection = HitTest(new PointF(cursorPosition.X, cursorPosition.Y));
                if (connection != null)
                    OnConnectionDoubleClic(connection);

            }
            base.OnMouseDoubleClick(e);


        }
        /// <summary>
        /// Automatic scaling is applied to the size only, and only when the request includes X or
        /// Y; requests without them are ignored, so the location is never scaled here.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.X) == BoundsSpecified.X || (specified & BoundsSpecified.Y) == BoundsSpecified.Y)
            {
                base.ScaleControl(factor, BoundsSpecified.Size);
            }
        }
        #endregion
        #region "Event Raising"
        //on layout
        protected virtual void OnOpenLayout(Workstation workstation)
        {
            // The workstation, not the layout, is passed as sender.
            workstationDoubleClic?.Invoke(workstation, new EventArgs());
        }

        protected virtual void OnConnectionAdding(ConnectionAddingEventArgs e)
        {
            connectionAdding?.Invoke(this, e);
        }
        protected virtual void OnConnectionAdded(ConnectionAddedEventArgs e)
        {
            connectionAdded?.Invoke(this, e);
        }

        protected virtual void OnConnectionRemoved(ConnectionRemovedEventArgs e)
        {
            connectionRemoved?.Invoke(this, e);
        }
        protected virtual void OnLayoutWidthChanged()
        {
            layoutWidthChanged?.Invoke(this, new EventArgs());
        }
        protected virtual void OnLayoutHeightChanged()
        {
            layoutHeightChanged?.Invoke(this, new EventArgs());
        }
        protected virtual void OnConnectionDoubleClic(Connection connection)
        {
            connectionDoubleClic?.Invoke(this, new ConnectionEventArgs(connection));
        }
        protected virtual void OnCurrentWorkstationChanged()
        {
            currentWorkstationChanged?.Invoke(this, new EventArgs());
        }
        //On Controls
        protected virtual void OnInnerControlDragStart(Control ctrl, EventArgs args)
        {
            // The inner control is passed as sender, so subscribers can tell which child raised
            // the drag event; the same holds for the three drag handlers below.
            innerControlDragStart?.Invoke(ctrl, args);
        }
        protected virtual void OnInnerControlDragDrop(Control ctrl, DragEventArgs args)
        {
            innerControlDragDrop?.Invoke(ctrl, args);
        }
        protected virtual void OnInnerControlDragOver(Control ctrl, DragEventArgs args)
        {
            innerControlDragOver?.Invoke(ctrl, args);
        }
        protected virtual void OnInnerControlQueryContinueDrag(Control ctrl, QueryContinueDragEventArgs args)
        {
            innerControlQueryContinueDrag?.Invoke(ctrl, args);

        }

        protected virtual void OnGripResizingChanged(Point point, ResizeAction action)
        {
            gripResizingChanged?.Invoke(this, new GripResizingChangedEventArgs(point, action));
        }
        protected virtual void OnResizingChanging(ResizingChangingEventArgs args)
        {
            resizingChanging?.Invoke(this, args);
        }
        protected virtual void OnProductionToolingRemoved(Workstation workstation, int tolId)
        {
            // The event args record whether Control was held when the tooling was removed.
            productionToolingRemoved?.Invoke(this, new ProductionToolingRemovedEventArgs(workstation, tolId, ModifierKeys == Keys.Control));
        }
        protected virtual void OnWorkstationRemoving(WorkstationCancelEventArgs e)
        {
            workstationRemoving?.Invoke(this, e);
        }

        #endregion
        #region "Methods"

        /// <summary>
        /// Snaps a pixel position to the nearest grid point, rounding each axis on its own.
        /// </summary>
        internal PointF GetGridPos(PointF point)
        {
            var X = point.X;
            var Y = point.Y;
            // Snapping steps are 25 layout units, so with scaleFactor 2 a point at X 130 snaps to
            // 150, the nearest multiple of 50.
            var gs = 25f * scaleFactor;
            var xg = (float)ValvoNia.Base.Tools.Math.Round(X / gs, false) * gs;
            var yg = (float)ValvoNia.Base.Tools.Math.Round(Y / gs, false) * gs;

            return new PointF(xg, yg);
        }
        /// <summary>
        /// Returns the smallest layout size, in layout units, that still holds every child control
        /// plus a margin of 100 layout units below and to its right, and never less than MinWidth
        /// and MinHeight.
        /// </summary>
        public Size GetMinSizeLayout()
        {
            SizeF offSetSize = new SizeF(100 * scaleFactor, 100 * scaleFactor);
            Size minSize = new Size(MinWidth, MinHeight);
            foreach (Control ctrl in this.Controls)
            {
                // With scaleFactor 2, a child at X 300 with width 100 gives a corner at 400 plus
                // 200, so 600 pixels, which becomes 300 layout units below.
                PointF ptCornerPos = new PointF(ctrl.Location.X + ctrl.Size.Width, ctrl.Location.Y + ctrl.Size.Height) + offSetSize;

                // Divides by scaleFactor to turn pixels into layout units, the same units as
                // MinWidth and LayoutWidth.
                Point pt = Point.Round(new PointF(ptCornerPos.X / scaleFactor, ptCornerPos.Y / scaleFactor));

                // Keeps the largest value seen across all children, starting from the minimum
                // size.
                if (minSize.Width < pt.X)
                {
                    minSize.Width = pt.X;
                }

                if (minSize.Height < pt.Y)
                {
                    minSize.Height = pt.Y;
                }
            }
            return minSize;
        }
        //Delete startpoint
        public void DeleteStartPoint(StartPoint startPoint)
        {

            //Delete all lines connected to startpoint
            ConnectionCollection conns = outgoingConnections[startPoint];
            // Looping backward keeps indices valid if DeleteConnection removes the connection from
            // this same collection.
            for (int index = conns.Count - 1; index >= 0; index--)
            {
                Connection conn = conns[index];
                this.DeleteConnection(conn);
            }
            this.Controls.Remove(startPoint);
            startPoint.Dispose();
            // The map entry for this start point stays in outgoingConnections and is
            // only emptied here.
            conns.Clear();
        }

        #endregion
    }
}
