using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Conteneur du layout
    /// </summary>
    public class LayoutContainer : PanelControl
    {
        #region Fields

        /// <summary>
        /// Last resize state reported by the child layout; OnPaint draws guide lines from it until
        /// a state with ResizeAction.Null arrives.
        /// </summary>
        private GripResizingChangedEventArgs _childResizingState = null;

        #endregion

        #region Properties
        /// <summary>
        /// Assure la relation entre le layout et son conteneur
        /// </summary>
        public Layout LayoutItem
        {
            get
            {
                // Only the first child is treated as the layout; any other control or a non-Layout
                // first child yields null.
                if (this.Controls.Count > 0)
                    return this.Controls[0] as Layout;
                return null;
            }
        }

        /// <summary>
        /// Assure la relation entre le layout et son scroll
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }

            // Setter intentionally ignores the value so auto scroll stays on as set in the
            // constructor; the property is also hidden from the designer so it is not serialized.
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Constructeur du conteneur
        /// </summary>
        public LayoutContainer()
        {
            this.SetStyle(ControlStyles.Selectable, true);

            //Contient d'autre element
            this.SetStyle(ControlStyles.ContainerControl, true);

            //Assure la relation entre le layout et son scroll
            base.AutoScroll = true;

            //Le conteneur peut recevoir le focus
            base.TabStop = true;
        }

        /// <summary>
        /// Redimensionne la layout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GripResized(object sender, GripResizingChangedEventArgs e)
        {
            _childResizingState = e;

            // Refresh repaints right away rather than invalidating, so the guide lines follow the
            // grip while dragging.
            this.Refresh();
        }

        /// <summary>
        /// Action si le layout est ajouté dans la layoutcontainer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            Layout child = e.Control as Layout;

            if (child != null)
            {
                child.LayoutContainer = this;
                // The layout is pinned at the origin with no docking so its own size drives the
                // scroll area rather than the container's.
                child.Location = new Point(0, 0);

                child.GripResizingChanged += new GripResizingChangedEventHandler(GripResized);
                child.Dock = DockStyle.None;
            }
        }

        /// <summary>
        /// Action si le layout est retiré du contenur
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            Layout child = e.Control as Layout;

            if (child != null)
            {
                // Unsubscribing on removal keeps a detached layout from repainting this container
                // or being kept alive by it.
                child.GripResizingChanged -= new GripResizingChangedEventHandler(GripResized);
                child.LayoutContainer = null;
            }
        }

        /// <summary>
        /// Procédure qui empêche le layout de monter quand il reçoit le focus
        /// </summary>
        /// <param name="activeControl"></param>
        /// <returns></returns>   
        protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            // Returning the current scroll position means focusing a child never scrolls the view
            // to it.
            return this.DisplayRectangle.Location;
        }

        /// <summary>
        /// Empêche le scroll avec la roulette de la souris lorsque la touche Ctrl est enfoncée
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // With Ctrl held the wheel is left for other handling, such as zooming, instead of
            // scrolling.
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                base.OnMouseWheel(e);
            }
        }

        /// <summary>
        /// Dessine les lignes de guidage du redimensionnement
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this._childResizingState != null)
            {
                if (this._childResizingState.ResizeAction != ResizeAction.Null)
                {
                    using (Pen linePen = new Pen(Brushes.DarkGray, 3))
                    {
                        Point mouse = _childResizingState.Point;
                        // Shifts the mouse point up and left by 3 pixels, matching the pen width,
                        // so the line sits on the cursor. For a point (100, 50), a horizontal
                        // resize draws from (77, 47) to (122, 47).
                        mouse = mouse - new Size(3, 3);

                        switch (this._childResizingState.ResizeAction)
                        {
                            case ResizeAction.HResize:
                                {
                                    Point start = new Point(mouse.X - 20, mouse.Y);
                                    Point end = new Point(mouse.X + 25, mouse.Y);
                                    e.Graphics.DrawLine(linePen, start, end);
                                }
                                break;
                            case ResizeAction.HVResize:
                                {
                                    // Corner resize draws an L shape: 40 pixels to the left and 40
                                    // pixels up, both ending at the cursor.
                                    Point hstart = new Point(mouse.X - 40, mouse.Y);
                                    Point hend = new Point(mouse.X, mouse.Y);
                                    e.Graphics.DrawLine(linePen, hstart, hend);

                                    Point vstart = new Point(mouse.X, mouse.Y - 40);
                                    Point vend = new Point(mouse.X, mouse.Y);
                                    e.Graphics.DrawLine(linePen, vstart, vend);
                                }
                                break;
                            case ResizeAction.VResize:
                                {
                                    Point start = new Point(mouse.X, mouse.Y - 20);
                                    Point end = new Point(mouse.X, mouse.Y + 25);
                                    e.Graphics.DrawLine(linePen, start, end);
                                }
                                break;
                        }
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.LayoutItem != null)
            {
                // Clicking the empty area of the container hands focus to the layout instead of
                // keeping it here.
                this.LayoutItem.Focus();
            }
        }
    }
}
