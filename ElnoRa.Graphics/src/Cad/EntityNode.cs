/*
 * Shows one CAD entity as a three-cell tree row (type name, an empty second cell, a visibility
 * checkbox) and keeps the entity's Visible flag in step with that checkbox. CreateNode must run
 * before Visible or CheckNode, because both read the checkbox from the third cell. Ticking the box
 * sets the entity's visibility, clears its selection, asks the parent LayerNode to show its own
 * box checked without cascading back down, and then raises VisibleChanged with the entity as
 * sender. The _throwEvent flag lets CheckNode change the box without those side effects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics.Cad
{
    internal class EntityNode : SpNode
    {
        private Entity entity;
        private EventHandler _visibleChanged;
        /// <summary>
        /// When false, the next checkbox change skips the parent update and the VisibleChanged
        /// raise; the handler sets it back to true afterwards.
        /// </summary>
        private bool _throwEvent = true;
        public event EventHandler VisibleChanged
        {
            // Combines the new handler and publishes it with CompareExchange, retrying from the
            // freshly read delegate whenever another thread replaced it in between, so no
            // concurrent subscription is lost.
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
            // Same retry loop as add but with Delegate.Remove; removing a handler that was never
            // added leaves the list unchanged.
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
        public Entity Entity
        {
            get { return this.entity; }
            set
            {
                if (this.entity != value)
                    this.entity = value;
            }
        }
        public bool Visible
        {
            // Needs CreateNode to have run: the checkbox sits at index 2, and before that Cells
            // holds no third cell.
            get { return ((CheckBoxX)this.Cells[2].HostedControl).Checked; }
        }
        internal EntityNode(Entity entity)
        {
            this.entity = entity;
            this._throwEvent = true;
        }

        public void CreateNode()
        {
            this.Cells.Clear();

            SpCell cellEntityName = new SpCell();
            // The full type name is cut after its last dot. For example,
            // devDept.Eyeshot.Entities.Line gives Line. With no dot, LastIndexOf returns -1 and
            // Substring(0) keeps the whole name.
            string name = this.entity.GetType().ToString();
            int lastIndex = name.LastIndexOf('.');

            SpCell cellLayerName = new SpCell();
            SpCell cellVisible = new SpCell();
            CheckBoxX visible;

            cellEntityName.Text = name.Substring(lastIndex + 1);

            // The initial state is copied from the entity. Checked is set before the handler is
            // attached, so building the row raises nothing.
            visible = new CheckBoxX() { BackColor = System.Drawing.Color.Transparent, Checked = entity.Visible };
            visible.CheckValueChanged += new EventHandler(visible_CheckValueChanged);

            visible.CreateControl();
            cellVisible.HostedControl = visible;

            // This order fixes the indices, and the checkbox must stay third.
            this.Cells.Add(cellEntityName);
            this.Cells.Add(cellLayerName);
            this.Cells.Add(cellVisible);
        }

        private void visible_CheckValueChanged(object sender, EventArgs e)
        {
            this.entity.Visible =
                this.Visible;
            // Any toggle, showing or hiding, deselects the entity.
            this.entity.Selected =false;

            if (this._throwEvent)
            {
                // Only showing an entity propagates upward. The parent layer box is ticked with
                // its event and its cascade to children both suppressed, so sibling rows stay as
                // they are and the call does not loop back here. The cast requires the parent to
                // be a LayerNode.
                if (this.Visible)
                    ((LayerNode)this.Parent).CheckNode(true, false, false);
            }

            if (this._visibleChanged != null)
            {
                // The sender is the entity, not this node.
                if (this._throwEvent)
                    this._visibleChanged(this.entity, new EventArgs());
            }
            this._throwEvent = true;
        }

        /// <summary>
        /// If value equals the current state, the handler does not run and _throwEvent is restored
        /// here after the assignment.
        /// </summary>
        public void CheckNode(bool value, bool throwUpdate = true)
        {
            this._throwEvent = throwUpdate;
            ((CheckBoxX)this.Cells[2].HostedControl).Checked = value;
            this._throwEvent = true;
        }
    }
}
