/*
 * Shows one layer as an expandable tree row with a colour swatch, the layer name and a visibility
 * checkbox, and treats every child row as an EntityNode. Toggling the box pushes the same state
 * silently to each child entity row, sets the layer's Visible flag and raises VisibleChanged with
 * the layer as sender. _throwEvent controls the push to children and _throwChild controls the
 * raise. CheckNode sets both flags for a single assignment, and both return to true afterwards. An
 * EntityNode that becomes visible calls CheckNode(true, false, false) here, so the layer shows
 * checked without touching sibling rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using devDept.Eyeshot;

namespace ElnoRa.Graphics.Cad
{
    internal class LayerNode : SpNode
    {
        private Layer dxfLayer=null;
        #region Public Event
        private EventHandler _visibleChanged;
        public event EventHandler VisibleChanged
        {
            // Lock-free add: retries CompareExchange until no other thread changed the delegate
            // between its read and its write.
            add
            {
                EventHandler eventExecuted = null;
                EventHandler eventCurrent = _visibleChanged;
                EventHandler eventPrevious;
                do
                {
                    eventPrevious = eventCurrent;
                    eventExecuted = System.Threading.Interlocked.CompareExchange(
                        ref _visibleChanged, (EventHandler)Delegate.Combine(eventPrevious, value), eventPrevious);
                    eventCurrent = eventExecuted;
                } while (eventCurrent != eventPrevious);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                EventHandler eventExecuted = null;
                EventHandler eventCurrent = _visibleChanged;
                EventHandler eventPrevious;
                do
                {
                    eventPrevious = eventCurrent;
                    eventExecuted = System.Threading.Interlocked.CompareExchange(
                        ref _visibleChanged, (EventHandler)Delegate.Remove(eventPrevious, value), eventPrevious);
                    eventCurrent = eventExecuted;
                } while (eventCurrent != eventPrevious);
            }
        } 
        #endregion
        /// <summary>
        /// When false, the next checkbox change does not raise VisibleChanged.
        /// </summary>
        private bool _throwChild;
        public Layer Layer
        {
            get { return this.dxfLayer; }
            set
            {
                if (this.dxfLayer != value)
                    this.dxfLayer = value;
            }
        }
        public bool Visible
        {
            // Valid only after CreateNode, which puts the checkbox at index 2.
            get { return ((CheckBoxX)this.Cells[2].HostedControl).Checked; }
        }
        /// <summary>
        /// When false, the next checkbox change does not push its state to the child EntityNodes.
        /// </summary>
        private bool _throwEvent = true;
        internal LayerNode(Layer dxfLayer)
        {
            this.dxfLayer = dxfLayer;
            // A bool field defaults to false and _throwChild has no initializer. Without this line
            // the first toggle would raise nothing.
            this.Expanded = false;
            this._throwChild = true;
        }

        public void CreateNode()
        {
            this.Cells.Clear();

            SpCell cellLayerIcon = new SpCell();
            SpCell cellLayerName = new SpCell();
            SpCell cellVisible = new SpCell();
            CheckBoxX visible;

            cellLayerIcon.Images.Image = this.LayerImage();
            cellLayerName.Text = this.dxfLayer.Name;

            visible = new CheckBoxX() { BackColor = System.Drawing.Color.Transparent, Checked = this.dxfLayer.Visible };
            visible.CheckValueChanged += new EventHandler(visible_CheckValueChanged);

            visible.CreateControl();
            cellVisible.HostedControl = visible;

            // The name cell is added before the icon even though it is built after it. Whatever
            // the order of the first two, the checkbox must stay at index 2.
            this.Cells.Add(cellLayerName);
            this.Cells.Add(cellLayerIcon);
            this.Cells.Add(cellVisible);
        }

        private void visible_CheckValueChanged(object sender, EventArgs e)
        {
            if (this._visibleChanged != null)
            {
                // Suspends tree repainting while each child checkbox changes, so the tree redraws
                // once at EndUpdate.
                this.TreeControl.BeginUpdate();
                if (this._throwEvent)
                {
                    // Children are told with throwUpdate false. Each entity's Visible changes and
                    // its selection clears, but no entity calls back into this layer or raises its
                    // own event.
                    foreach (EntityNode node in this.Nodes)
                        node.CheckNode(this.Visible, false);
                }
                this.dxfLayer.Visible
                    = this.Visible;
                this.TreeControl.EndUpdate();
                if (this._throwChild)
                    this._visibleChanged(this.dxfLayer, new EventArgs());
            }
            this._throwEvent = true;
            this._throwChild = true;
        }

        private Image LayerImage()
        {
            // The bitmap is 52x14. DrawRectangle with width 50 and height 12 covers pixels 0 to 50
            // and 0 to 12, and the fill covers 1 to 49 by 1 to 11 inside the outline. The two
            // extra pixels keep the right and bottom edges inside the bitmap.
            int width = 50, height = 12;
            Bitmap bitmap = new Bitmap(width + 2, height + 2);
            using (System.Drawing.Graphics drawing = System.Drawing.Graphics.FromImage(bitmap))
            {
                #region
                using (Pen pen = new Pen(Color.Black))
                using (SolidBrush brush = new SolidBrush(this.dxfLayer.Color))
                {
                    drawing.DrawRectangle(pen, 0, 0, width, height);
                    drawing.FillRectangle(brush, 1, 1, width - 1, height - 1);
                }
                #endregion
            }
            // The bitmap is returned undisposed, and the caller takes ownership of it.
            return bitmap;
        }

        public void CheckNode(bool value, bool throwUpdate = true, bool updateChildNodes = true)
        {
            // The flags last for this one assignment. If value equals the current state, no change
            // event fires, and both flags are reset to true either way.
            this._throwChild = throwUpdate;
            this._throwEvent = updateChildNodes;
            ((CheckBoxX)this.Cells[2].HostedControl).Checked = value;
            this._throwEvent = true;
            this._throwChild = true;
        }
    }
}
