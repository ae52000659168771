/*
 * Handles mouse, background-job and selection events for an Eyeshot viewport that supports
 * selection, drafting, analysis and dimensioning. Mouse moves track the entity under the cursor,
 * refresh the snap point and the assisted drafting location, dispatch to per-button virtual hooks,
 * raise the public viewport event and repaint. Button presses and releases edit
 * viewportSelectedEntities, undo draft points and choose a zoom action from the drag direction
 * relative to zoomCenterPoint. Selection-list and draftPoints change notifications are mirrored
 * into entity Selected flags and the Free snap point set, so the fields entityUnderMouseLocation,
 * viewportSelectedEntities, draftPoints and snapPoints are shared across all these handlers.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Tools;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot
    {
        #region Mouse

        /// <summary>
        /// Empty hook that derived viewports can override to react to middle-button presses.
        /// </summary>
        protected virtual void ViewportMiddleMouseDownHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// In line draft mode with a polyline under construction, a right press undoes the last
        /// draft point. With selection on and box selection off, the press acts as click selection
        /// on the hovered entity.
        /// </summary>
        protected virtual void ViewportRightMouseDownHandler(object sender, MouseEventArgs e)
        {
            if (ActivateDraft && draftMode == DraftMode.Line && polyLine != null)
            {
                RollBackPointDraft();
            }

            if (ActivateSelection)
            {
                if (!selectionByBoxEnabled)
                {
                    if (entityUnderMouseLocation != null)
                    {
                        // With Ctrl held, the hovered entity is toggled: removed if already
                        // selected, otherwise added.
                        if (keyPressed == Keys.ControlKey)
                        {
                            if (viewportSelectedEntities.Contains(entityUnderMouseLocation))
                            {
                                viewportSelectedEntities.Remove(entityUnderMouseLocation);
                            }
                            else
                            {
                                viewportSelectedEntities.Add(entityUnderMouseLocation);
                            }
                        }
                        else
                        {
                            // Without Ctrl, the selection is replaced so that only the hovered
                            // entity remains in it.
                            viewportSelectedEntities.Clear();
                            viewportSelectedEntities.Add(entityUnderMouseLocation);
                        }
                    }
                    else
                    {
                        // Pressing over empty space drops the whole selection.
                        viewportSelectedEntities.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// The per-button hook runs before viewportMouseUp is raised, so subscribers see any state
        /// the hook changed; buttons other than left, middle and right skip the hooks but still
        /// raise the event.
        /// </summary>
        protected virtual void ViewportMouseUpHandler(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    this.ViewportLeftMouseUpHandler(sender, e);
                    break;

                case MouseButtons.Middle:
                    this.ViewportMiddleMouseUpHandler(sender, e);
                    break;

                case MouseButtons.Right:
                    this.ViewportRightMouseUpHandler(sender, e);
                    break;
            }

            if (this.viewportMouseUp != null)
            {
                ViewportMouseEventArgs args = new ViewportMouseEventArgs(e, this.GetEventArgs());
                this.viewportMouseUp(this, args);
            }
        }

        /// <summary>
        /// With box selection and a zoom anchor set, the release picks the zoom action from the
        /// drag direction. For example, with the anchor at X=100, releasing at X=150 gives
        /// ZoomWindow, while releasing at X=100 or X=60 gives ZoomToFit. Because Point.Empty is
        /// (0,0), an anchor at that exact pixel counts as unset.
        /// </summary>
        protected virtual void ViewportLeftMouseUpHandler(object sender, MouseEventArgs e)
        {
            if (this.selectionByBoxEnabled)
            {
                if (zoomCenterPoint != Point.Empty)
                {
                    if (ActionMode != DefaultActionMode)
                    {
                        Point actualPoint = e.Location;

                        if (actualPoint.X > zoomCenterPoint.X)
                        {
                            ActionMode = actionType.ZoomWindow;
                        }
                        else
                        {
                            ActionMode = actionType.ZoomToFit;
                        }
                        // The anchor is cleared only on this non-default path; if ActionMode
                        // equals DefaultActionMode the anchor is kept.
                        zoomCenterPoint = Point.Empty;
                    }
                }
            }
        }

        protected virtual void ViewportMiddleMouseUpHandler(object sender, MouseEventArgs e)
        { }

        protected virtual void ViewportRightMouseUpHandler(object sender, MouseEventArgs e)
        { }

        protected virtual void ViewportMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // Recorded on every move, including during drags.
            mouseLocation = e.Location;

            // Hover picking is frozen while a button is held, so the entity under the cursor at
            // press time stays the target for click and selection handlers even if the drag leaves
            // it.
            if (!mouseDown)
            {
                // A negative id means nothing is under the cursor; otherwise the id indexes
                // Entities directly.
                int entityId = GetEntityIdUnderLocation(e.Location);
                if (entityId > -1)
                {
                    entityUnderMouseLocation = Entities[entityId];
                }
                else
                {
                    entityUnderMouseLocation = null;
                }
            }

            if (AnalysisActivated || ActivateDraft)
            {
                // Because && binds tighter than ||, snapping runs either when drafting with a
                // draft mode set or whenever a dimensioning action is in progress.
                if (ActivateDraft && draftMode != DraftMode.Null || dimensioningAction != DimensioningAction.None)
                {
                    UpdateCurrentSnapPoint(e.Location);
                }
                else
                {
                    // Clearing it keeps a stale snap point from being picked up by
                    // AssistedMouseLocation or by a later click.
                    currentSnapPoint = null;
                }

                if (ActivateDraft)
                {
                    // Runs after the snap update so the assisted location can lock onto the snap
                    // point just found.
                    AssistedMouseLocation(e);
                }
            }

            switch (e.Button)
            {
                case MouseButtons.Left:
                    ViewportLeftMouseMoveHandler(sender, e);
                    break;

                case MouseButtons.Middle:
                    ViewportMiddleMouseMoveHandler(sender, e);
                    break;

                case MouseButtons.Right:
                    ViewportRightMouseMoveHandler(sender, e);
                    break;
            }

            if (this.viewportMouseMove != null)
            {
                ViewportMouseEventArgs args = new ViewportMouseEventArgs(e, this.GetEventArgs());
                this.viewportMouseMove(this, args);
            }
            // Same direction test as on mouse up, but applied live during the drag and without
            // clearing the anchor, so the zoom action flips as the cursor crosses the anchor's X.
            if (ActivateSelection)
            {
                if (selectionByBoxEnabled)
                {
                    if (zoomCenterPoint != Point.Empty)
                    {
                        if (ActionMode != DefaultActionMode)
                        {
                            Point actualPoint = e.Location;

                            if (actualPoint.X > zoomCenterPoint.X)
                            {
                                ActionMode = actionType.ZoomWindow;
                            }
                            else
                            {
                                ActionMode = actionType.ZoomToFit;
                            }
                        }
                    }
                }
            }

            // Repainting on every move makes hover, snap markers and the assisted location show at
            // once; the back buffer is painted first and then swapped to the screen.
            PaintBackBuffer();
            SwapBuffers();
        }

        protected virtual void ViewportLeftMouseMoveHandler(object sender, MouseEventArgs e)
        { }

        protected virtual void ViewportMiddleMouseMoveHandler(object sender, MouseEventArgs e)
        { }

        protected virtual void ViewportRightMouseMoveHandler(object sender, MouseEventArgs e)
        { }

        /// <summary>
        /// Only forwards the wheel to viewportMouseWheel subscribers.
        /// </summary>
        protected virtual void ViewportMouseWheelHandler(object sender, MouseEventArgs e)
        {
            if (this.viewportMouseWheel != null)
            {
                ViewportMouseEventArgs args = new ViewportMouseEventArgs(e, this.GetEventArgs());
                this.viewportMouseWheel(this, args);
            }
        }       

        protected virtual void ViewportMouseClickHandler(object sender, MouseEventArgs e)
        {
            // Taking focus on click lets this control receive the keyboard events that follow.
            Focus();

            if (this.viewportMouseClick != null)
            {
                ViewportMouseEventArgs args = new ViewportMouseEventArgs(e, this.GetEventArgs());
                this.viewportMouseClick(this, args);
            }

            // A left click confirms the current snap point in analysis mode and adds a snap at the
            // click location in dimensioning mode; if both modes are active, the same click does
            // both.
            if (AnalysisActivated)
            {
                if (e.Button == MouseButtons.Left)
                {
                    OnSnapPointSelected();
                }
            }

            if (DimensioningActivated)
            {
                if (e.Button == MouseButtons.Left)
                {
                    AddSnapToDimensioning(e.Location);
                }
            }

            if (ActivateSelection)
            {
                if (this.entityUnderMouseLocation != null)
                {
                    if (this.entityMouseClick != null)
                    {
                        // The hovered entity, not the viewport, is passed as the sender.
                        this.entityMouseClick(this.entityUnderMouseLocation, e);
                    }
                }
            }
        }

        /// <summary>
        /// The viewport event is raised first, then the entity event with the hovered entity as the
        /// sender.
        /// </summary>
        protected virtual void ViewportMouseDoubleClickHandler(object sender, MouseEventArgs e)
        {
            if (this.viewportMouseDoubleClick != null)
            {
                ViewportMouseEventArgs args = new ViewportMouseEventArgs(e, this.GetEventArgs());
                this.viewportMouseDoubleClick(this, args);
            }

            if (ActivateSelection)
            {
                if (entityUnderMouseLocation != null)
                {
                    if (entityMouseDoubleClick != null)
                    {
                        entityMouseDoubleClick(entityUnderMouseLocation, e);
                    }
                }
            }
        }

        #endregion Mouse

        #region Job

        /// <summary>
        /// The parameterless WorkUnitCompleted overload runs before AnalysisInternal, so the
        /// analysis step follows completion. The other job handlers below only forward to their own
        /// overloads.
        /// </summary>
        protected virtual void WorkUnitCompleted(object sender, EventArgs e)
        {
            WorkUnitCompleted();
            AnalysisInternal();
        }

        protected virtual void WorkUnitAborted(object sender, EventArgs e)
        {
            WorkUnitAborted();
        }

        protected virtual void WorkUnitCancelled(object sender, EventArgs e)
        {
            WorkUnitCancelled();
        }

        protected virtual void WorkUnitFailed(object sender, EventArgs e)
        {
            WorkUnitFailed();
        }

        protected virtual void WorkUnitStarted(object sender, EventArgs e)
        {
            WorkUnitStarted();
        }

        #endregion Job

        #region Selection Events

        /// <summary>
        /// Acts only under box selection. The list edits are bracketed by UnHandleSelectionEvents
        /// and HandleSelectionEvents, and selectionChanged is raised once for the whole batch with
        /// a new argument-less event args object.
        /// </summary>
        private void LinqSelectionHandler(object linqSender, SelectionChangedEventArgs linqE)
        {
            if (selectionByBoxEnabled)
            {
                UnHandleSelectionEvents();

                // Add each newly selected part into the LinqList.
                foreach (SelectedItem en in linqE.AddedItems.Where(en => en.Item is Entity))
                {
                    viewportSelectedEntities.Add(en.Item as Entity);
                }

                // Remove each unselected part from the LinqList.
                foreach (SelectedItem en in linqE.RemovedItems.Where(en => en.Item is Entity))
                {
                    viewportSelectedEntities.Remove(en.Item as Entity);
                }
                HandleSelectionEvents();

                if (selectionChanged != null)
                {
                    selectionChanged(linqSender, new BindingEntityListSelectionChangedEventArgs());
                }

                // In eraser mode, whatever was just selected is deleted at once, EntitiesDeleted
                // is raised, and the list is cleared so it no longer holds the deleted entities.
                if (ActivateDraft)
                {
                    switch (draftMode)
                    {
                        case DraftMode.Eraser:
                            Entities.DeleteSelected();
                            if (EntitiesDeleted != null)
                            {
                                EntitiesDeleted(this, new EventArgs());
                            }
                            viewportSelectedEntities.Clear();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors list additions and removals onto each entity's Selected flag; every other change
        /// type just refreshes.
        /// </summary>
        private void LinqSelectHandler(object sender, BindingEntityListSelectionChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                foreach (Entity en in e.AddedItems)
                {
                    en.Selected = true;
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                foreach (Entity en in e.RemovedItems)
                {
                    en.Selected = false;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Passes list selection changes through with their original sender, but only while
        /// selection is enabled.
        /// </summary>
        private void BindingEntityListSelectionChangedHandler(object sender, BindingEntityListSelectionChangedEventArgs e)
        {
            if (ActivateSelection)
            {
                if (this.selectionChanged != null)
                {
                    this.selectionChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Removes the last drafted point; the draft list's ListChanged handler then rebuilds the
        /// free snap points.
        /// </summary>
        private void RollBackPointDraft()
        {
            // An empty list is left as is.
            if (draftPoints.Count > 0)
                draftPoints.RemoveAt(draftPoints.Count - 1);
        }

        /// <summary>
        /// Keeps the Free snap set in step with draftPoints, but only if that set exists. An
        /// addition appends one snap for the new point and reinitializes snapping, while a deletion
        /// rebuilds the set from the remaining points. A reset only clears the set, without calling
        /// InitializeSnapping.
        /// </summary>
        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (snapPoints.ContainsKey(SnapPointType.Free))
                {
                    AddSnapPoint(this.draftPoints[e.NewIndex], SnapPointType.Free, -1, -1);
                }
                InitializeSnapping();
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                if (snapPoints.ContainsKey(SnapPointType.Free))
                {
                    snapPoints[SnapPointType.Free].Clear();

                    foreach (Point3D pt in draftPoints)
                    {
                        AddSnapPoint(pt, SnapPointType.Free, -1, -1);
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                if (snapPoints.ContainsKey(SnapPointType.Free))
                {
                    snapPoints[SnapPointType.Free].Clear();
                }
            }
        }

        /// <summary>
        /// The cursor is projected onto the drafting plane, and onto the camera near plane when
        /// that projection yields null. While drafting, an active snap point overrides the
        /// location; it is cloned so the Shift adjustments below never move the snap point itself.
        /// </summary>
        private void AssistedMouseLocation(MouseEventArgs e)
        {
            assistedMouseLocation = null;
            ScreenToPlane(e.Location, draftingPlane, out assistedMouseLocation);
            if (assistedMouseLocation == null)
            {
                ScreenToPlane(e.Location, this.ActiveViewport.Camera.NearPlane, out assistedMouseLocation);
            }

            if (ActivateDraft && draftMode != DraftMode.Null)
            {
                if (this.currentSnapPoint != null)
                {
                    assistedMouseLocation = this.currentSnapPoint.Item1.Clone() as Point3D;
                }

                // Shift constrains the point to a horizontal or vertical line from the last draft
                // point, keeping the axis with the larger change. For example, with the last point
                // at (0,0) and the cursor at (5,2), |dx|=5 > |dy|=2, so Y is locked to 0, giving
                // (5,0); a tie locks X. Z is left unchanged.
                if (keyPressed == Keys.ShiftKey)
                {
                    if (draftPoints.Count > 0)
                    {
                        
                        if (Math.Abs(draftPoints.Last().X - assistedMouseLocation.X) > Math.Abs(draftPoints.Last().Y - assistedMouseLocation.Y))
                        {
                            assistedMouseLocation.Y = draftPoints.Last().Y;
                        }
                        else
                        {
                            assistedMouseLocation.X = draftPoints.Last().X;
                        }
                    }
                }
            }
        }

        #endregion Selection Events
    }
}
