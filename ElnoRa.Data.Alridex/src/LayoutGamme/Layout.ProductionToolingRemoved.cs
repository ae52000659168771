using ElnoRa;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Tools = ValvoNia.Base.Tools;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Layout : Panel
    {
        #region Fields

        /// <summary>
        /// Internal list for outgoing connections
        /// </summary>
        private ConnectionCollection outgoingConnections = new ConnectionCollection();

        /// <summary>
        /// Selected connections (SelectedConnections); a connection taken out of the layout leaves it
        /// </summary>
        private ConnectionCollection selectedConnections = new ConnectionCollection();

        /// <summary>
        /// Selected workstations (SelectedWorkstations)
        /// </summary>
        private WorkstationCollection selectedWorkstations = new WorkstationCollection();

        /// <summary>
        /// Selected start points (SelectedStartPoint)
        /// </summary>
        private StartPointCollection startPoints = new StartPointCollection();

        /// <summary>
        /// Scaling factor
        /// </summary>
        private Single scaleFactor = 1;

        /// <summary>
        /// Width of the layout (LayoutWidth); -1 until it is set
        /// </summary>
        private int layoutWidth = -1;

        /// <summary>
        /// Height of the layout (LayoutHeight); -1 until it is set
        /// </summary>
        private int layoutHeight = -1;

        /// <summary>
        /// Zoom in percent (Zoom)
        /// </summary>
        private int zoom = 100;

        /// <summary>
        /// event handler raised when a production tool is removed.
        /// </summary>
        public event ProductionToolingRemovedEventHandler ProductionToolingRemoved
        {
            // The public event stores its handlers in productionToolingRemoved.
            add { productionToolingRemoved += value; }
            remove { productionToolingRemoved -= value; }
        }

        /// <summary>
        /// event handler raised when a workstation removing
        /// </summary>
        public event WorkstationCancelEventHandler WorkstationRemoving
        {
            // The public event stores its handlers in workstationRemoving.
            add { workstationRemoving += value; }
            remove { workstationRemoving -= value; }
        }

        /// <summary>
        /// Whether several items can be selected at once (MultiSelect)
        /// </summary>
        private bool multipleSelect = true;

        /// <summary>
        /// Offset from the mouse to the resize grip while the layout is resized.
        /// </summary>
        private Size ptToGripSize = Size.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Layout"/> class.
        /// </summary>
        public Layout()
        {
            // Retrieves (gets a reference to) the default instance of the DpiManager class.
            dpiManager = DpiManager.GetDefault();

            // refresh when the outgoing connections change
            this.outgoingConnections.ListChanged += new ListChangedEventHandler(OutgoingConnections_ListChanged);

            // The control can contain other controls.
            this.SetStyle(System.Windows.Forms.ControlStyles.ContainerControl, true);

            // Turns on double buffering for the control 
            // if you inherit from a base class that is already double buffered, you do not have to set this style.
            this.DoubleBuffered = true;

            // The control paints itself rather than the operating system doing so.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // The control does not redraw itself when resized.
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, false);

            // Set the background color to white
            this.BackColor = Color.White;

            // The control paints itself rather than through the operating system's WM_PAINT message, as well as through the OnPaintBackground method.
            // This allows the .NET Framework to apply double buffering as the default for all controls that inherit from the Control class.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            // The control can receive focus.
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);

            // Draws the control using double buffering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // All painting occurs in the WM_PAINT message.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // esure to be able to enter keyboard !
            this.TabStop = true;

            // A WorkstationIcon is created once per layout and kept in workstationIcon.
            workstationIcon = new WorkstationIcon();

            //Layout WorkstationS Registration
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(InnerControls_ControlAdded);
            // Removal handling also disposes workstations and start points and updates the saved
            // layout data.
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(InnerControls_ControlRemoved);

            // Drops are accepted on the layout itself as well as on its child controls.
            AllowDrop = true;
        }

        #endregion

        #region Methods

        #region Override

        #region Events

        /// <summary>
        /// Handle the event if we add a control to a layout panel as InnerControlCollection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ControlEventArgs" /> instance containing the event data.</param>
        private void InnerControls_ControlAdded(object sender, ControlEventArgs e)
        {
            // Let's set all Controls to front (not Connection).
            this.Controls.SetChildIndex(e.Control, 0);

            // Stored positions are divided by the scale factor so a control added at screen
            // coordinates keeps unscaled layout coordinates; with a scale factor of 2, a control
            // added at (200, 100) is moved to (100, 50).
            e.Control.Location = new Point((int)Tools.Math.Round(e.Control.Location.X / this.scaleFactor, false),
                                            (int)Tools.Math.Round(e.Control.Location.Y / this.scaleFactor, false));

            // Every handler attached here is detached in InnerControls_ControlRemoved, so both
            // lists must change together.
            e.Control.DragOver += new DragEventHandler(this.innerControl_DragOver);
            e.Control.KeyDown += new KeyEventHandler(this.innerControl_KeyDown);
            e.Control.MouseMove += new MouseEventHandler(this.innerControl_MouseMove);
            e.Control.SizeChanged += new EventHandler(this.innerControl_SizeChanged);


            // The drag events go to the layout's OnInnerControl methods, so a drop on a child is
            // handled as a drop on the layout.
            e.Control.DragDrop += new DragEventHandler(this.innerControl_DragDrop);
            e.Control.QueryContinueDrag += new QueryContinueDragEventHandler(this.innerControl_QueryContinueDrag);
            // LocationChanged brings the moved control to the front and redraws the connections.
            e.Control.LocationChanged += new EventHandler(this.innerControl_LocationChanged);

            Workstation workstation = e.Control as Workstation;
            if (workstation != null)
            {
                // Marks the workstation as placed in the saved layout; removal sets it back to
                // false unless resettingWorkstations is set.
                workstation.WorkstationItem.WorkstationXmlSerialize.ShowOnLayout = true;
                ((DevComponents.DotNetBar.BaseItem)workstation.WorkstationItem).Enabled = false;

                //Add the workstation items to the workstation xml serialization object.
                if (!layoutXmlSerialize.WorkstationList.Contains(workstation.WorkstationItem.WorkstationXmlSerialize))
                {
                    // The Contains check keeps a workstation from being listed twice in the saved
                    // layout when the same control is added again.
                    layoutXmlSerialize.WorkstationList.Add(workstation.WorkstationItem.WorkstationXmlSerialize);
                }


                // handle the connector clicks
                workstation.ConnectorClick += new ConnectorClickEventHandler(this.OnConnectionAdding);

                //Handle the event when a production tooling is removed
                workstation.ProductionToolingRemoved += new ProductionToolingRemovedEventHandler(OnProductionToolingRemoved);

                // tell the startpoints that someone started dragging.
                workstation.DragStart += new EventHandler(this.OnInnerControlDragStart);

                // Layout requests from a workstation are passed on through OnOpenLayout.
                workstation.OpenLayout += new EventHandler(this.OnOpenLayout);

                // Translate the workstation into the selected language
                ElnoRa.SP_Traduction.TradControl(workstation);
            }
            else
            {
                // Only workstations and start points get extra handlers; any other control gets
                // just the common ones above.
                StartPoint startpoint = e.Control as StartPoint;
                if (startpoint != null)
                {
                    // handle the connector clicks
                    startpoint.ConnectorClick += new ConnectorClickEventHandler(this.OnConnectionAdding);
                }
            }
        }

        /// <summary>
        /// Handle the event if we remove a control from a InnerControlCollection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ControlEventArgs" /> instance containing the event data.</param>
        void InnerControls_ControlRemoved(object sender, ControlEventArgs e)
        {
            // These unsubscriptions must match the handlers attached in InnerControls_ControlAdded
            // one for one, or the layout keeps receiving events from removed controls.
            e.Control.LocationChanged -= new EventHandler(this.innerControl_LocationChanged);
            e.Control.MouseMove -= new MouseEventHandler(this.innerControl_MouseMove);
            e.Control.KeyDown -= new KeyEventHandler(this.innerControl_KeyDown);
            e.Control.SizeChanged -= new EventHandler(this.innerControl_SizeChanged);
            e.Control.DragOver -= new DragEventHandler(this.innerControl_DragOver);
            e.Control.DragDrop -= new DragEventHandler(this.innerControl_DragDrop);
            e.Control.QueryContinueDrag -= new QueryContinueDragEventHandler(this.innerControl_QueryContinueDrag);

            Workstation workstation = e.Control as Workstation;
            if (workstation != null)
            {
                //Remove the statio from the workstation collection
                if (((Collection<Workstation>)this.selectedWorkstations).Contains(workstation))
                {
                    ((Collection<Workstation>)this.selectedWorkstations).Remove(workstation);
                }
                // Detaching these handlers keeps the layout from reacting to a workstation after
                // it has left the layout.
                workstation.ConnectorClick -= new ConnectorClickEventHandler(this.OnConnectionAdding);
                workstation.ProductionToolingRemoved -= new ProductionToolingRemovedEventHandler(OnProductionToolingRemoved);
                workstation.DragStart -= new EventHandler(this.OnInnerControlDragStart);
                workstation.OpenLayout -= new System.EventHandler(OnOpenLayout);
                // While resettingWorkstations is set, the saved layout data is left as it is, so the workstation
                // keeps its ShowOnLayout flag and its menu item stays disabled.
                if (!resettingWorkstations)
                {
                    workstation.WorkstationItem.WorkstationXmlSerialize.ShowOnLayout = false;
                    ((DevComponents.DotNetBar.BaseItem)workstation.WorkstationItem).Enabled = true;
                }
                // The removed workstation is disposed here, so a control taken off the layout
                // cannot be added again.
                workstation.Dispose();
            }
            else
            {
                StartPoint startpoint = e.Control as StartPoint;
                if (startpoint != null)
                {
                    //Remove the startpoint from the startpoints collection
                    if (this.startPoints.Contains(startpoint))
                    {
                        this.startPoints.Remove(startpoint);
                    }
                    startpoint.ConnectorClick -= new ConnectorClickEventHandler(this.OnConnectionAdding);
                    // While resettingWorkstations is set, the start point's saved entry is kept in the layout data.
                    if (!resettingWorkstations)
                    {
                        //Remove the obect from the start point xml serialize.
                        LayoutXmlSerialize.StartPointList.Remove(startpoint.StartPointXmlSerialize);
                    }
                    // The removed start point is disposed here, so it cannot be reused after
                    // removal.
                    startpoint.Dispose();
                }
            }
            // Redraws so connections to the removed control are no longer drawn.
            this.Invalidate();
        }

        private void Control_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the "Width" and "Height" property names are handled; other property changes are
            // ignored.
            if (e.PropertyName == "Width")
            {
                // The value is written only when it differs, so setting LayoutWidth does not
                // repeat the same update.
                if (LayoutWidth != layoutXmlSerialize.Width)
                {
                    LayoutWidth = layoutXmlSerialize.Width;
                }
            }
            else if (e.PropertyName == "Height")
            {
                if (LayoutHeight != layoutXmlSerialize.Height)
                {
                    LayoutHeight = layoutXmlSerialize.Height;
                }
            }
        }

        /// <summary>
        /// called when an innercontrol's mouse position changes
        /// </summary>
        private void innerControl_MouseMove(object sender, MouseEventArgs e)
        {
            // sender is the InnerControl
            Control innerControl = sender as Control;

            // the offset of the innercontrol within the layout
            SizeF questForMouseLocation = new SizeF(innerControl.Location.X, innerControl.Location.Y);

            // The child's location is added to the mouse position so the layout gets coordinates
            // in its own client space; a move at (5, 5) inside a child at (40, 60) is forwarded as
            // (45, 65).
            PointF mouseLocation = PointF.Add(e.Location, questForMouseLocation);
            // forward the mouse move to the layout
            this.OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, (int)mouseLocation.X, (int)mouseLocation.Y, e.Delta));
        }

        /// <summary>
        /// called on keydown of an innercontrol
        /// </summary>
        private void innerControl_KeyDown(object sender, KeyEventArgs e)
        {
            // args are pushed through to layout
            this.OnKeyDown(e);
        }

        /// <summary>
        /// called when location of an innercontrol changes
        /// </summary>
        private void innerControl_LocationChanged(object sender, EventArgs e)
        {
            // The null check covers senders that are not a Control; the redraw below still runs
            // for them.
            Control innerControl = sender as Control;

            if (innerControl != null)
            {
                // Moving a control brings it to the front so it is drawn over the connections and
                // the other controls.
                this.Controls.SetChildIndex(innerControl, 0);
            }

            // While isScaling is set, no synchronous redraw happens on each move, so many changes can be
            // made without a repaint for each one.
            if (!isScaling)
            {
                // Refresh paints at once instead of waiting for the next paint message, so
                // connections follow a control while it is being dragged.
                this.Refresh();
            }
        }

        /// <summary>
        /// called when the size of an innercontrol changes
        /// </summary>
        private void innerControl_SizeChanged(object sender, EventArgs e)
        {
            // Same guard as for location changes: no redraw while isScaling is set.
            if (!isScaling)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// called when an innercontrol is dropped (drag'n'drop)
        /// </summary>
        private void innerControl_DragDrop(object sender, DragEventArgs e)
        {
            // The sender is cast with as, so a sender that is not a Control is passed on as null.
            this.OnInnerControlDragDrop(sender as Control, e);
        }

        /// <summary>
        /// called when an innercontrol is dragged over - will show the cursor as allowed or not allowed dependent on what is currenty dragged
        /// </summary>
        private void innerControl_DragOver(object sender, DragEventArgs e)
        {
            // The sender is cast with as, so a sender that is not a Control is passed on as null.
            this.OnInnerControlDragOver(sender as Control, e);
        }

        /// <summary>
        /// DoDragDrop evokes QueryContinueDrag while dragging - will show the cursor as allowed or not allowed dependent on what is curretly dragged
        /// </summary>
        /// <param name="sender">the control to show the cursor for</param>
        /// <param name="e">some information how to decide</param>
        private void innerControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // sender is the InnerControl
            this.OnInnerControlQueryContinueDrag(sender as Control, e);
        }

        #endregion

        /// <summary>
        /// LinksLayout: handle collection-changed-event on inner list of connections - invalidate, if something has changed
        /// </summary>
        private void OutgoingConnections_ListChanged(object sender, ListChangedEventArgs e)
        {
            // some userdefined links are removed by the break of a workstation and are not deleted on later connect operations - what we do at this point is:
            // look for loose links that are connected to the control which was changed by the eventargs and remove them to be able to activate new links
            if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                // start with the end of the list (what will always return the most recent activated link) - if we reach a link where the start or endpoint is connected to the invalidated control - we are ready.
                for (int i = this.selectedConnections.Count - 1; i >= 0; i--)
                {
                    // The list is walked from the end so that removing an entry does not shift the
                    // indexes still to be visited.
                    Connection curCn = this.selectedConnections[i];

                    // if the connection has been taken away by the override of WorkstationCollection_ListChanged we remove them from the registered list to enable new connects
                    if (!outgoingConnections.Contains(curCn))
                    {
                        // A registered connection that is no longer among the outgoing connections
                        // is dropped here, or new connections between the same controls would stay
                        // blocked.
                        this.selectedConnections.Remove(curCn);
                    }
                }
            }

            // in every case we will refresh the rendering
            this.Invalidate();
        }
        #endregion

        #endregion
    }
}
