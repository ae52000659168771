/*
 * Handles entity selection for the viewport: it exposes click, double-click, left-click and
 * selection-changed events, answers the IGraphicSelector calls from the _modelEntities list, and
 * draws the selected entity as a red polyline. _modelEntities is shared state: the get, id and
 * clear operations read or empty it. ActivateSelection and DeactivateSelection switch
 * selectionByBoxEnabled and ActionMode together. Picking under a point runs only while selection
 * is active and ActionMode is None, and it widens the pick box just for that call. Each of the
 * four events is added and removed through a compare-and-swap loop, so concurrent subscribers do
 * not overwrite each other.
 */
using Point = System.Drawing.Point;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Tools;
using DevComponents.DotNetBar;
using System.Linq;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine,
        IGraphicViewport,
        IGraphicSelector,
        IGraphicDraft,
        IGraphicDimensioning
    {
        #region Selection

        /// <summary>
        /// Holds the combined handler list for OnEntityMouseClick. It is null until the first
        /// handler is added.
        /// </summary>
        private MouseEventHandler entityMouseClick;
        public event MouseEventHandler OnEntityMouseClick
        {
            // Reads the current list and builds a new combined delegate, since delegates are
            // immutable. The swap succeeds only if the field still equals the value that was read.
            // If another thread changed it in between, CompareExchange returns that newer value
            // and the loop retries with it.
            add
            {
                MouseEventHandler @new;
                MouseEventHandler old = this.entityMouseClick;
                MouseEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (MouseEventHandler)Delegate.Combine(old, value);
                    old = Interlocked.CompareExchange(ref this.entityMouseClick, @new, comparand);
                }
                while (old != comparand);
            }
            // Uses the same retry loop as add. Removing a handler that was never added leaves the
            // list unchanged.
            remove
            {
                MouseEventHandler @new;
                MouseEventHandler old = this.entityMouseClick;
                MouseEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (MouseEventHandler)Delegate.Remove(old, value);
                    old = Interlocked.CompareExchange(ref this.entityMouseClick, @new, comparand);
                }
                while (old != comparand);
            }
        }

        /// <summary>
        /// Backs OnEntityMouseDoubleClick, using the same lock-free add and remove pattern as the
        /// click event.
        /// </summary>
        private MouseEventHandler entityMouseDoubleClick;
        public event MouseEventHandler OnEntityMouseDoubleClick
        {
            add
            {
                MouseEventHandler @new;
                MouseEventHandler old = this.entityMouseDoubleClick;
                MouseEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (MouseEventHandler)Delegate.Combine(old, value);
                    old = Interlocked.CompareExchange(ref this.entityMouseDoubleClick, @new, comparand);
                }
                while (old != comparand);
            }
            remove
            {
                MouseEventHandler @new;
                MouseEventHandler old = this.entityMouseDoubleClick;
                MouseEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (MouseEventHandler)Delegate.Remove(old, value);
                    old = Interlocked.CompareExchange(ref this.entityMouseDoubleClick, @new, comparand);
                }
                while (old != comparand);
            }
        }

        /// <summary>
        /// Backs OnEntityMouseLeftClick, using the same lock-free add and remove pattern.
        /// </summary>
        private MouseEventHandler entityMouseLeftClick;
        public event MouseEventHandler OnEntityMouseLeftClick
        {
            add
            {
                MouseEventHandler @new;
                MouseEventHandler old = this.entityMouseLeftClick;
                MouseEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (MouseEventHandler)Delegate.Combine(old, value);
                    old = Interlocked.CompareExchange(ref this.entityMouseLeftClick, @new, comparand);
                }
                while (old != comparand);
            }
            remove
            {
                MouseEventHandler @new;
                MouseEventHandler old = this.entityMouseLeftClick;
                MouseEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (MouseEventHandler)Delegate.Remove(old, value);
                    old = Interlocked.CompareExchange(ref this.entityMouseLeftClick, @new, comparand);
                }
                while (old != comparand);
            }
        }

        /// <summary>
        /// Backs OnSelectionChanged, using the same lock-free add and remove pattern.
        /// </summary>
        private BindingEntityListSelectionChangedEventHandler selectionChanged;
        public event BindingEntityListSelectionChangedEventHandler OnSelectionChanged
        {
            add
            {
                BindingEntityListSelectionChangedEventHandler @new;
                BindingEntityListSelectionChangedEventHandler old = this.selectionChanged;
                BindingEntityListSelectionChangedEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (BindingEntityListSelectionChangedEventHandler)Delegate.Combine(old, value);
                    old = Interlocked.CompareExchange(ref this.selectionChanged, @new, comparand);
                }
                while (old != comparand);
            }
            remove
            {
                BindingEntityListSelectionChangedEventHandler @new;
                BindingEntityListSelectionChangedEventHandler old = this.selectionChanged;
                BindingEntityListSelectionChangedEventHandler comparand;
                do
                {
                    comparand = old;
                    @new = (BindingEntityListSelectionChangedEventHandler)Delegate.Remove(old, value);
                    old = Interlocked.CompareExchange(ref this.selectionChanged, @new, comparand);
                }
                while (old != comparand);
            }
        }

        /// <summary>
        /// Changes the Selectable flag only on entities that this viewport's Entities collection
        /// contains. Other entities in the argument are skipped without error.
        /// </summary>
        void IGraphicSelector.SetSelectable(EntityList entities, bool selectable)
        {
            foreach (Entity entity in entities)
                if (this.Entities.Contains(entity))
                    entity.Selectable = selectable;
        }

        /// <summary>
        /// Returns, for each selected entity, its position in Entities. The result is in selection
        /// order, not sorted.
        /// </summary>
        List<int> IGraphicSelector.GetSelectedEntitiesId()
        {
            List<int> ids = new List<int>();
            foreach(Entity ent in this._modelEntities)
                ids.Add(this.Entities.IndexOf(ent));
            return ids;
        }

        /// <summary>
        /// Returns a new EntityList filled from _modelEntities, so adding or removing items in the
        /// result does not alter the selection list.
        /// </summary>
        EntityList IGraphicSelector.GetSelectedEntities()
        {
            EntityList entities = new EntityList();
            entities.AddRange(this._modelEntities);
            return entities;
        }

        /// <summary>
        /// Does nothing unless ActivateSelection is true. Before box selection is enabled, it
        /// clears any running dimensioning action and any draft mode other than None, each only
        /// when that feature is activated.
        /// </summary>
        void IGraphicSelector.ActivateSelection()
        {
            if (this.ActivateSelection)
            {
                if (this.DimensioningActivated)
                  if (dimensioningAction != DimensioningAction.None)
                    this.DimensioningAction = DimensioningAction.None;
                if (this.ActivateDraft)
                  if (this.draftMode != DraftMode.None)
                    ((IGraphicDraft)this).EnableDraft(DraftMode.None);
                selectionByBoxEnabled = true;
                // The mode is set from a raw numeric cast rather than a named member.
                this.ActionMode = (actionType)13;
            }
        }

        /// <summary>
        /// Reverses ActivateSelection: box selection is switched off and the viewport goes back to
        /// DefaultActionMode.
        /// </summary>
        void IGraphicSelector.DeactivateSelection()
        {
            if (this.ActivateSelection)
            {
                selectionByBoxEnabled = false;
                this.ActionMode = this.DefaultActionMode;
            }
        }

        /// <summary>
        /// Empties the selection and redraws so highlighted entities lose their marking at once.
        /// </summary>
        void IGraphicSelector.ClearSelection()
        {
            this._modelEntities.Clear();
            this.Refresh();
        }

        /// <summary>
        /// Only stores the flag in ars.
        /// </summary>
        void IGraphicSelector.ShowContextMenu(bool activate)
        {
            ars = activate;
        }

        void IGraphicSelector.ShowDefaultContextMenu(bool activate)
        {
            showDefaultContextMenu = activate;
        }

        /// <summary>
        /// Forwards to the class's own AddContextMenuAction overload with the same arguments.
        /// </summary>
        void IGraphicSelector.AddContextMenuAction(Type target, Enum flag, bool exit)
        {
            AddContextMenuAction(target, flag, exit);
        }

        /// <summary>
        /// Returns -1 when selection is inactive, when an action mode is running, when the lookup
        /// throws, or when nothing is found.
        /// </summary>
        protected virtual int GetEntityIdUnderLocation(Point location)
        {
            int ind = -1;
            if (this.ActivateSelection && this.ActionMode == actionType.None)
            {
                // The pick box is widened to 30 only for this lookup, which makes entities easier
                // to hit.
                this.PickBoxSize = 30;
                try
                {
                  ind = this.GetEntityUnderMouseCursor(location, false);
                }
                catch
                {
                  ind = -1;
                }
                // This restore runs after the try/catch, and the catch swallows every exception,
                // so the pick size is reset on both success and failure.
                this.PickBoxSize = this.DefaultPickSize;
            }
            return ind;
        }
        #endregion

        #region Draft
        /// <summary>
        /// Draws the selected entity's outline in red with line size 2 while selection is active,
        /// but only in draft modes None, Offset or Perpendicular.
        /// </summary>
        private void DisplayDraftLine()
        {
            if (this.ActivateSelection && _selectedEntity != null)
            {
                if (draftMode == DraftMode.None || draftMode == DraftMode.Offset || draftMode == DraftMode.Perpendicular)
                {
                    this.RenderContext.SetLineSize(2f, true, false);
                    this.RenderContext.SetColorWireframe(Color.Red, false);
                    int i = 0;
                    Line lin = null;
                    // The loop bound is the vertex count minus one, or 0 when Vertices is null.
                    // With 4 vertices it draws 3 segments: 0–1, 1–2 and 2–3. With one vertex or an
                    // empty array the bound is 0 or -1, so nothing is drawn.
                    while (i < (((_selectedEntity.Vertices?.Length) - 1) ?? 0))
                    {
                        // Each segment is built from cloned vertices, so the entity's own points
                        // are not shared with the temporary Line. The segment is then projected
                        // with WorldToScreen before drawing.
                        lin = new Line(_selectedEntity.Vertices[i].Clone() as Point3D, (Point3D)_selectedEntity.Vertices[i + 1].Clone());
                        this.RenderContext.DrawLines(this.WorldToScreen(lin.Vertices));
                        i++;
                    }
                }
            }
        }
        #endregion
    }
}
