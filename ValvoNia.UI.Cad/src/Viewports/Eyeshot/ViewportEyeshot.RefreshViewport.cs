using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using ValvoNia.Base.Tools;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.WorkUnits;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Options;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    /// <summary>
    /// Represent a class to handle viewport by eyeshot engine.
    /// </summary>
    public abstract partial class ViewportEyeshot : Engines.Eyeshot, IGraphicEyeshotViewport
    {
        #region Public Methods Declaration Section

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        /// <param name="zoomFit">Determines if the view should be zoomed-fit or not.</param>
        /// <remarks>This function cannot be used if Design has not been initialized.</remarks>
        public void RefreshViewport(Boolean zoomFit = false)
        {
            // Nothing is redrawn or reported until the control is created and initialized, so
            // calling this early is harmless.
            if (Created && isInitialized)
            {
                Invalidate();
                if (Viewports != null)
                {
                    foreach (Viewport viewport in Viewports)
                    {
                        if (zoomFit)
                        {
                            viewport.ZoomFit(Entities.Where(e =>
                            {
                                if (e is ICurve)
                                {
                                    // Curves of length 999998 or more are left out of the fit, so
                                    // one very long curve does not dictate the zoom. Example: with
                                    // a 1000 long line and a 999999 long line, only the first is
                                    // fitted.
                                    return ((ICurve)e).Length() < 999998;
                                }
                                return true;
                            }).ToList(), false, perspectiveFitType.Accurate);
                        }
                        viewport.Invalidate();
                    }
                }
                // The control is invalidated again after each viewport has been fitted and
                // invalidated, so the repaint reflects the new camera.
                Invalidate();
                // Listeners receive the state only after the redraw has been requested, and get
                // the current modeler status.
                ViewportRefreshed?.Invoke(this, GetEventArgs());
                if (Options.ShowBoundingBox)
                {
                    // The bounding box is skipped when Blocks already contains this name, so
                    // refreshing again does not show it twice.
                    if (!Blocks.Contains(global::ak.abr(9028)))
                    {
                        ShowBoundingBox();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the viewport.
        /// </summary>
        /// <param name="clearData">Determines if the data should be clear or not.</param>
        public virtual void ClearViewport(Boolean clearData = false)
        {
            // Any exception while clearing is swallowed, and the caller gets no signal.
            try
            {
                // The next refresh after clearing will zoom to fit the new content.
                doZoomFit = true;
                if (Entities != null && Entities.Count > 0)
                {
                    Entities.Clear();
                }
                // Entities are removed and the view refreshed before the blocks, layers, styles
                // and line types are cleared.
                RefreshViewport();
                if (Blocks != null && Blocks.Count > 0)
                {
                    Blocks.Clear();
                }
                if (Layers != null && Layers.Count > 0)
                {
                    Layers.Clear();
                }
                if (TextStyles != null && TextStyles.Count > 0)
                {
                    TextStyles.Clear();
                }
                if (LineTypes != null && LineTypes.Count > 0)
                {
                    LineTypes.Clear();
                }
                if (Viewports != null && Viewports.Count > 0)
                {
                    foreach (Viewport viewport in Viewports)
                    {
                        if (viewport.Labels != null && viewport.Labels.Count > 0)
                        {
                            viewport.Labels.Clear();
                        }
                    }
                }
                // clearData is passed on, so the work unit decides whether its data is dropped as
                // well.
                workUnit?.Clear(clearData);
                exception = null;
                if (legend != null)
                {
                    // The legend is replaced only if one was set; a null legend stays null.
                    legend = new GraphicLegend();
                }
                RefreshViewport();
                // Layers, line patterns and the font are applied again, because the tables they
                // live in were just cleared.
                SetLayersSettings();
                SetLinePatternsSettings();
                EyeshotHelper.SetViewportFont(this);
                if (CurrentBlock != null)
                {
                    // Block units go back to millimetres after every clear.
                    CurrentBlock.Units = devDept.Geometry.linearUnitsType.Millimeters;
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates the viewport.
        /// </summary>
        /// <param name="force">Determines if the work unit should be force or not.</param>
        /// <param name="fullUpdate">Determines if the work unit should be full update or not.</param>
        public virtual void UpdateViewport(Boolean force = false, Boolean fullUpdate = true)
        {
            try
            {
                // Modeling that is already running is aborted, and this run is forced so the work
                // unit does not skip it.
                if (IsModeling)
                {
                    AbortModeler();
                    force = true;
                }
                StartModeler();

                // There must be data with at least one source or graphic item. Otherwise an
                // EmptyGraphics exception is recorded, the viewport and its data are cleared, and
                // the status is set to Completed.
                if (data != null && ((data.Source != null && data.Source.Count > 0) || (data.Graphics != null && data.Graphics.Count > 0)))
                {
                    // If an abort was requested, the modeler is reset and the status is left
                    // unchanged.
                    if (isAborting)
                    {
                        ResetModeler();
                        return;
                    }
                    else
                    {
                        if (workUnit != null)
                        {
                            RunModeler();
                            // ControlOptions.WorkAsync selects the asynchronous or synchronous
                            // path, and SetTimer reads the same flag.
                            if (ControlOptions.WorkAsync)
                            {
                                // A false result means no work was started, so modeling ends right
                                // away.
                                if (!workUnit.WorkAsync(data, force))
                                {
                                    status = ModelerStatus.Completed;
                                    EndModeler();
                                }
                            }
                            else
                            {
                                workUnit.WorkSync(data, force);
                                status = ModelerStatus.Completed;
                                EndModeler();
                            }
                        }
                        else
                        {
                            // Without a work unit nothing can be modeled, so the viewport and its
                            // data are cleared.
                            ClearViewport(true);
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                }
                else
                {
                    exception = new GraphicException(ModelingErrorType.EmptyGraphics, "");
                    ClearViewport(true);
                    status = ModelerStatus.Completed;
                    EndModeler();
                }
            }
            catch
            {
                // Any failure clears the viewport and its data and marks modeling as Completed, so
                // listeners do not wait on it.
                ClearViewport(true);
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }

        /// <summary>
        /// Shows the viewport.
        /// </summary>
        public void ShowViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null)
                {
                    // The control is added to the panel only while hidden, so showing it twice
                    // does not add it twice.
                    if (!Visible)
                    {
                        if (!panel.Visible)
                        {
                            // If the panel is hidden, its parent is made visible so the viewport
                            // can actually appear.
                            panel.Parent.Visible = true;
                        }
                        panel.Controls.Add(this);
                        // The viewport takes the panel's current size when it is attached.
                        Size = panel.Size;
                        Visible = true;
                    }
                }
            }
            if (ActiveViewport != null)
            {
                foreach (devDept.Eyeshot.Control.ToolBarButton button in ActiveViewport.ToolBar.Buttons)
                {
                    if (button.Name == global::ak.abr(9070))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the viewport.
        /// </summary>
        public void HideViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null)
                {
                    if (Visible)
                    {
                        // Hiding a visible viewport also clears its content.
                        ClearViewport();
                        panel.Controls.Remove(this);
                        Visible = false;
                        return;
                    }
                    else
                    {
                        // A hidden viewport that is still attached is detached, without clearing
                        // it.
                        if (panel.Controls.Contains(this))
                        {
                            panel.Controls.Remove(this);
                            Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the tab for the graphic.
        /// </summary>
        /// <param name="tab">The tab to set.</param>
        public void SetTab(GraphicTab tab)
        {
            UnhandleManagerEvents();
            this.tab = tab;
            // Manager events are hooked up only after the tab is set, because GetEventArgs reads
            // the tab name.
            HandleManagerEvents();
        }

        /// <summary>
        /// Determines whether the viewport can rotate at the specified index.
        /// </summary>
        /// <param name="vptIndex">The index of the viewport.</param>
        /// <returns>True if the viewport can rotate, otherwise false.</returns>
        public Boolean CanRotate(Int32 vptIndex)
        {
            if (Viewports != null && Viewports.Count > 0 && Viewports.Count > vptIndex)
            {
                // Rotation is allowed only in perspective display and when that viewport's rotate
                // option is enabled.
                return displayType == DisplayType.Perspective && Viewports[vptIndex].Rotate.Enabled;
            }
            return false;
        }

        /// <summary>
        /// Sets the view of the viewport.
        /// </summary>
        public void SetViews()
        {
            /* Suspends the layout logic for the control. */
            SuspendLayout();

            /* Remove all view ports. */
            if (Viewports.Count > 0)
            {
                // Removal runs from the end, so the indexes still to be visited stay valid. Each
                // removed viewport is disposed.
                for (int i = Viewports.Count - 1; i >= 0; i--)
                {
                    Viewport viewport = Viewports[i];
                    Viewports.Remove(viewport);
                    viewport.Dispose();
                }
            }
            // Exactly one fresh viewport remains, which matches the single viewport layout below.
            Viewports.Add(new Viewport());

            LayoutMode = viewportLayoutType.SingleViewport;

            /* Resumes usual layout logic. */
            ResumeLayout();
        }

        /// <summary>
        /// Gets the active view of the viewport.
        /// </summary>
        /// <returns>The index of the active viewport.</returns>
        public Int32 GetActiveView()
        {
            return ActiveViewportIndex;
        }

        /// <summary>
        /// Sets the focus to the viewport.
        /// </summary>
        public void SetFocus()
        {
            Focus();
            isActivated = true;
            // If Focus did not take effect, the window is brought to the foreground through the
            // Win32 call.
            if (!Focused)
            {
                WinApi.SetForegroundWindow(Handle);
            }
        }

        /// <summary>
        /// Gets the event arguments for the viewport.
        /// </summary>
        /// <returns>The event arguments for the viewport.</returns>
        public ViewportEventArgs GetEventArgs()
        {
            ViewportEventArgs args = new ViewportEventArgs();

            args.ActiveViewport = this;
            args.Modeller = modeller;
            args.DisplayType = displayType;
            args.ViewportName = name;
            args.ModelerStatus = status;

            if (tab != null)
            {
                args.TabName = tab.Name;
            }
            if (manager != null)
            {
                args.ManagerType = manager.ManagerType;
                args.ControlType = manager.ControlType;
            }
            return args;
        }

        /// <summary>
        /// Sets the legend for the graphic.
        /// </summary>
        /// <param name="legend">The legend to set.</param>
        public void SetLegend(GraphicLegend legend)
        {
            this.legend = legend;
        }

        #endregion

        #region Protected Methods Declaration Section

        /// <summary>
        /// Sets the timer with the specified waiting time.
        /// </summary>
        protected virtual void SetTimer()
        {
            // In synchronous mode the waiting time is 0 and the timer is not used. In asynchronous
            // mode data is delayed by 100.
            waitingTime = 0;
            useTimer = false;
            if (ControlOptions.WorkAsync)
            {
                waitingTime = 100;
                useTimer = true;
            }
            if (timer == null)
            {
                /* Create a GraphicDataTimer with the specified waiting time. */
                timer = new GraphicDataTimer(waitingTime);
                // The marshalling delegate exists only while a timer exists, and DisposeTimer
                // clears both together.
                timerChanged = new GraphicTimerChangedHandler(GraphicTimerChanged);
            }
            else
            {
                // An existing timer is kept and only its waiting time changes.
                timer.WaitingTime = waitingTime;
            }
        }

        /// <summary>
        /// Disposes the timer.
        /// </summary>
        protected virtual void DisposeTimer()
        {
            if (timer != null)
            {
                /* Stop the timer. */
                timer.Stop();
                /* Dispose the timer. */
                timer.Dispose();
                // Setting these to null makes InvokeGraphicTimerChanged do nothing after disposal.
                timer = null;
                timerChanged = null;
            }
        }

        /// <summary>
        /// Invokes the graphic timer changed event with the given graphics data.
        /// </summary>
        /// <param name="data">The graphics data.</param>
        protected virtual void InvokeGraphicTimerChanged(GraphicsData data)
        {
            try
            {
                // Invoke marshals the call to the UI thread, so it needs a live handle.
                // Exceptions, for example during shutdown, are ignored.
                if (timerChanged != null && IsHandleCreated && !IsDisposed)
                {
                    Invoke(timerChanged, data);
                }
            }
            catch { }
        }

        /// <summary>
        /// Changes the graphic timer with the given graphics data.
        /// </summary>
        /// <param name="data">The graphics data.</param>
        protected virtual void GraphicTimerChanged(GraphicsData data)
        {
            // Data from the timer is applied with the second argument set to true.
            SetData(data, true);
        }

        /// <summary>
        /// Handles the timer events.
        /// </summary>
        protected virtual void HandleTimerEvents()
        {
            if (timer != null)
            {
                // Events are hooked up only when a timer exists. Each call adds another
                // subscription.
                timer.GraphicTimerElapsed += new GraphicTimerElapsedEventHandler(GraphicTimerElapsed);
            }
        }

        #endregion
    }
}
