/*
 * Connects an Eyeshot-based viewport to its graphic manager, to a background work unit and to a
 * timer, and reapplies per-viewport settings when options change. The constructor stores the
 * manager, subscribes to the control's GraphicsOptions changes and caches the ViewportOptions
 * property names that filter those changes. A work unit is attached with SetWorkUnit. Its events
 * move the shared status field through Loading and Modelling, then to Completed, Cancelled,
 * Aborted or Failed. Completed and Cancelled go through ReadWorkUnit to Updating and a viewport
 * update, whose Updated event ends the modeler; Aborted and Failed record an exception and end the
 * modeler directly. Dispose releases the event handlers, the timer and the work unit before the
 * base control.
 */
#region Using Directives

using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.Graphics;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Enums;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.WorkUnits;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using Size = System.Drawing.Size;
using Control = System.Windows.Forms.Control;
using ValvoNia.UI.Cad.Engines;

#endregion

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public abstract partial class ViewportEyeshot : Engines.Eyeshot, IGraphicEvents, IGraphicEyeshotModeler, IGraphicEyeshotViewport
    {
        #region Variables

        /// <summary>
        /// Gets viewport manager.
        /// </summary>
        internal GraphicManager Manager => manager;

        /// <summary>
        /// Gets control options.
        /// </summary>
        internal ControlOptions ControlOptions => manager.ControlOptions;

        /// <summary>
        /// Gets viewport option.
        /// </summary>
        internal ViewportOptions Options => manager.ControlOptions[Name];

        /// <summary>
        /// Gets the work unit.
        /// </summary>
        public IGraphicWorkUnit WorkUnit => workUnit;

        #endregion

        /// <param name="manager">Manager.</param>
        public ViewportEyeshot(GraphicManager manager, string name = "")
        {
            // Start state: no data, not activated, default modeller, and the Eyeshot engine
            // showing the model display.
            doZoomFit = true;

            data = null;

            isActivated = false;

            this.manager = manager;

            this.name = name;

            modeller = ModellerType.Default;

            engineType = EngineType.Eyeshot;
            displayType = DisplayType.Model;

            // Option changes raised by the shared control go to
            // DataViewport_OptionsPropertyChanged, which reapplies the settings to every viewport.
            manager.Control.GraphicsOptions.PropertyChanged += DataViewport_OptionsPropertyChanged;

            // Caches the public property names of ViewportOptions once, so the change handler can
            // filter each notification with a list lookup instead of reflecting on every event.
            jq = typeof(ViewportOptions).GetProperties().Select(p => p.Name).ToList();
        }

        protected override void Dispose(bool disposing)
        {
            // Teardown order: event handlers first, then the timer, then the work unit
            // (DisposeWorkUnit also unsubscribes its events), and the base Eyeshot control last.
            UnhandleEvents();

            DisposeTimer();

            DisposeWorkUnit();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates control styles.
        /// </summary>
        protected virtual void UpdateControlStyle()
        {
            // Theme default, kept when GraphicsOptions is null or when the SOFT case finds a
            // scheme other than Managua or Pasadena.
            backgroundColor = Variables.ColorTable.TabControl.Default.BottomBackground.End;

            if (manager.GraphicsOptions != null)
            {
                // The scheme is a fixed local, so when GraphicsOptions is non-null only the
                // LIGHTER branch runs and the background becomes white (255, 255, 255).
                var colorScheme = GraphicStyle.LIGHTER;

                switch (colorScheme)
                {
                    case GraphicStyle.ORIGINAL:
                        backgroundColor = Color.FromArgb(192, 192, 192);
                        break;

                    case GraphicStyle.DARKER:
                        backgroundColor = Color.FromArgb(0, 0, 0);
                        break;

                    case GraphicStyle.SOFT:
                        var softStyle = Variables.SoftStyle;
                        if (softStyle == ColorSchemePlm.Managua ||
                            softStyle == ColorSchemePlm.Pasadena)
                        {
                            backgroundColor = Variables.ColorTable.DataGridView.BackgroundColor;
                        }
                        break;

                    case GraphicStyle.LIGHTER:
                        backgroundColor = Color.FromArgb(255, 255, 255);
                        break;
                }
            }

            // Background settings reach the Eyeshot viewports only after initialization; before
            // that, only the backgroundColor field is stored.
            if (isInitialized == true)
            {
                if (Viewports.Count > 0)
                {
                    for (int i = 0; i < Viewports.Count; i++)
                    {
                        SetBackgroundSettings(i);
                    }
                }

                RefreshViewport(false);
            }
        }

        /// <summary>
        /// Event received when viewport options are modified.
        /// </summary>
        private void DataViewport_OptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only names that match a ViewportOptions property trigger work; a notification for
            // any other property name returns without touching a viewport. Each match reapplies
            // all eight settings groups to every viewport index, not just the group that changed.
            if (jq.Contains(e.PropertyName) == true &&
                Viewports.Count > 0)
            {
                for (int i = 0; i < Viewports.Count; i++)
                {
                    SetCoordinateSystemIconSettings(i);
                    SetViewCubeSettings(i);
                    SetBackgroundSettings(i);
                    SetOriginSymbolSettings(i);
                    SetVerticesSettings(i);
                    SetLabelsSettings(i);
                    SetDisplaySettings(i);
                    SetToolBarSettings(i);
                }
            }
        }

        #region Timer

        /// <summary>
        /// Unsubscribes from the timer events.
        /// </summary>
        protected virtual void UnhandleTimerEvents()
        {
            if (timer != null)
            {
                // Detaches only the elapsed handler; Dispose releases the timer separately through
                // DisposeTimer.
                timer.GraphicTimerElapsed -= GraphicTimerElapsed;
            }
        }

        /// <summary>
        /// Event received when the timer elapses.
        /// </summary>
        protected virtual void GraphicTimerElapsed(object sender, GraphicTimerElapsedEventArgs e)
        {
            // Each elapse stops the timer before e.Data is passed on, so another tick needs the
            // timer to be started again.
            timer.Stop();
            InvokeGraphicTimerChanged(e.Data);
        }

        #endregion

        #region Work Unit

        /// <summary>
        /// Sets the work unit, disposing the previous one.
        /// </summary>
        public void SetWorkUnit(IGraphicWorkUnit workUnit)
        {
            // The previous unit is unsubscribed and disposed first, so its events can no longer
            // reach this viewport; passing null therefore just clears the current unit.
            if (this.workUnit != null)
            {
                DisposeWorkUnit();
            }

            // After the disposal above this.workUnit is null, so a non-null argument is stored and
            // subscribed once.
            if (workUnit != null && this.workUnit == null)
            {
                this.workUnit = workUnit;
                HandleWorkUnitEvents();
            }
        }

        /// <summary>
        /// Updates the viewport from the work unit once it has finished.
        /// </summary>
        public void ReadWorkUnit()
        {
            if (workUnit != null)
            {
                // Only a finished run (Completed or Cancelled) asks the unit to update the
                // viewport. Switching to Updating first means a repeated call does nothing until
                // the status changes again; WorkUnitUpdated then ends the modeler.
                if (status == ModelerStatus.Completed || status == ModelerStatus.Cancelled)
                {
                    status = ModelerStatus.Updating;
                    workUnit.UpdateViewport();
                }
            }
        }

        /// <summary>
        /// Disposes the work unit.
        /// </summary>
        public void DisposeWorkUnit()
        {
            if (workUnit != null)
            {
                // Handlers are detached before Dispose so events raised by the unit during
                // disposal no longer reach this viewport; clearing the field makes later calls see
                // no unit.
                UnhandleWorkUnitEvents();
                workUnit.Dispose();
                workUnit = null;
            }
        }

        /// <summary>
        /// Subscribes to the work unit events.
        /// </summary>
        public void HandleWorkUnitEvents()
        {
            if (workUnit != null)
            {
                // Must be matched one-for-one by UnhandleWorkUnitEvents; calling this twice for
                // the same unit subscribes each handler twice.
                workUnit.WorkUnitCompleted += WorkUnitCompleted;
                workUnit.WorkUnitCancelled += WorkUnitCancelled;
                workUnit.WorkUnitFailed += WorkUnitFailed;
                workUnit.WorkUnitAborted += WorkUnitAborted;
                workUnit.WorkUnitStarted += WorkUnitStarted;
                workUnit.WorkUnitLoaded += WorkUnitLoaded;
                workUnit.WorkUnitUpdated += WorkUnitUpdated;
            }
        }

        /// <summary>
        /// Unsubscribes from the work unit events.
        /// </summary>
        public void UnhandleWorkUnitEvents()
        {
            if (workUnit != null)
            {
                workUnit.WorkUnitCompleted -= WorkUnitCompleted;
                workUnit.WorkUnitCancelled -= WorkUnitCancelled;
                workUnit.WorkUnitFailed -= WorkUnitFailed;
                workUnit.WorkUnitAborted -= WorkUnitAborted;
                workUnit.WorkUnitStarted -= WorkUnitStarted;
                workUnit.WorkUnitLoaded -= WorkUnitLoaded;
                workUnit.WorkUnitUpdated -= WorkUnitUpdated;
            }
        }

        /// <summary>
        /// The seven sender/args handlers only forward to the parameterless overloads, which are
        /// public and can be called directly to drive the same status changes.
        /// </summary>
        protected virtual void WorkUnitCompleted(object sender, EventArgs e)
        {
            WorkUnitCompleted();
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

        protected virtual void WorkUnitLoaded(object sender, EventArgs e)
        {
            WorkUnitLoaded();
        }

        protected virtual void WorkUnitUpdated(object sender, EventArgs e)
        {
            WorkUnitUpdated();
        }

        public virtual void WorkUnitStarted()
        {
            // jo, when set, is invoked before the status becomes Loading, so its listeners run
            // while the previous status is still in place.
            if (jo != null)
            {
                jo.Invoke(this, GetEventArgs());
            }

            status = ModelerStatus.Loading;
        }

        public virtual void WorkUnitLoaded()
        {
            if (jo != null)
            {
                jo.Invoke(this, GetEventArgs());
            }

            // Loaded moves the status from Loading to Modelling; the end-of-run handlers invoke jp
            // instead of jo.
            status = ModelerStatus.Modelling;
        }

        public virtual void WorkUnitCompleted()
        {
            // Completed must be set before ReadWorkUnit, whose guard accepts only Completed or
            // Cancelled.
            status = ModelerStatus.Completed;
            ReadWorkUnit();
        }

        public virtual void WorkUnitUpdated()
        {
            // Reached after ReadWorkUnit asked the unit to update the viewport; jp is invoked,
            // then EndModeler closes the run.
            if (jp != null)
            {
                jp.Invoke(this, GetEventArgs());
            }

            EndModeler();
        }

        public virtual void WorkUnitAborted()
        {
            // Defaults to ModelingCancelled. A GraphicException from the unit keeps its
            // ModelingError with an empty message, while any other exception becomes ModelingError
            // wrapping the original.
            exception = new GraphicException(ModelingErrorType.ModelingCancelled, "");

            if (WorkUnit != null && WorkUnit.Exception != null)
            {
                if (WorkUnit.Exception is GraphicException graphicException)
                {
                    exception = new GraphicException(graphicException.ModelingError, "");
                }
                else
                {
                    exception = new GraphicException(ModelingErrorType.ModelingError, WorkUnit.Exception);
                }
            }

            // Unlike Cancelled, an abort skips the viewport update and goes straight to jp and
            // EndModeler.
            status = ModelerStatus.Aborted;

            if (jp != null)
            {
                jp.Invoke(this, GetEventArgs());
            }

            EndModeler();
        }

        public virtual void WorkUnitCancelled()
        {
            exception = new GraphicException(ModelingErrorType.ModelingCancelled, "");

            if (WorkUnit != null && WorkUnit.Exception != null)
            {
                if (WorkUnit.Exception is GraphicException graphicException)
                {
                    exception = new GraphicException(graphicException.ModelingError, "");
                }
                else
                {
                    exception = new GraphicException(ModelingErrorType.ModelingError, WorkUnit.Exception);
                }
            }

            // Cancelled shares the Completed path: ReadWorkUnit sets Updating and asks the unit to
            // update the viewport, so the recorded exception stays set alongside that update.
            status = ModelerStatus.Cancelled;
            ReadWorkUnit();
        }

        public virtual void WorkUnitFailed()
        {
            // Same exception mapping as an abort, but when the unit carries no exception the
            // default is ModelingError rather than ModelingCancelled.
            exception = new GraphicException(ModelingErrorType.ModelingError, "");

            if (WorkUnit != null && WorkUnit.Exception != null)
            {
                if (WorkUnit.Exception is GraphicException graphicException)
                {
                    exception = new GraphicException(graphicException.ModelingError, "");
                }
                else
                {
                    exception = new GraphicException(ModelingErrorType.ModelingError, WorkUnit.Exception);
                }
            }

            status = ModelerStatus.Failed;

            if (jp != null)
            {
                jp.Invoke(this, GetEventArgs());
            }

            EndModeler();
        }

        #endregion

        #region Events

        protected override void DrawOverlay(DrawSceneParams data)
        {
            // The base overlay is drawn first, then the legends, then the debug overlay.
            base.DrawOverlay(data);

            DrawLegendsOverlay();

            DrawDebugOverlay();
        }

        #endregion
    }
}
