/*
 * Adds bounding-box display and the work-unit, timer and context-menu lifecycle to an
 * Eyeshot-based viewport. ShowBoundingBox draws the twelve edges of the axis-aligned box around
 * all entities as a block named "UserBoxSelection", on a blue layer with a dashed line type of the
 * same name. It inserts a reference to that block and a blue text label giving the three box
 * sizes. HideBoundingBox removes the reference, label, block, layer and line type. Because
 * ShowBoundingBox does nothing while that block exists, it can draw again only after
 * HideBoundingBox has run. The work-unit end handlers record a status and then call EndModeler,
 * and timer updates reach SetGraphics on the UI thread through InvokeGraphicsTimerChanged.
 */
using ElnoRa.Graphics.Engines;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;

using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Cad;
using Jalvavel.Graphics;
using ValvoNia.Base.Tools;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : ElnoRa.Graphics.Engines.EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        /// <summary>
        /// Affiche la boite d'encombrement
        /// </summary>
        protected internal void ShowBoundingBox()
        {
            // An empty or null scene has no box, so the method returns without adding anything.
            if (Entities != null && Entities.Count > 0)
            {
                try
                {
                    // The box is recomputed from the current entities before it is read, so the
                    // edges and sizes match the scene at call time.
                    Entities.UpdateBoundingBox();
                    Point3D min = Entities.BoxMin;
                    Point3D max = Entities.BoxMax;
                    // BoxSize as a point holds the extents along X, Y and Z, for example (100, 50,
                    // 20) for min (0, 0, 0) and max (100, 50, 20).
                    Point3D size = Entities.BoxSize.AsPoint;
                    // The block name is the guard against drawing a second box while one is
                    // already shown.
                    if (!Blocks.Contains("UserBoxSelection"))
                    {
                        if (!Layers.Contains("UserBoxSelection"))
                        {
                            Layer layer = new Layer("UserBoxSelection", Color.Blue, true);
                            Layers.Add(layer);
                        }
                        if (!LineTypes.Contains("UserBoxSelection"))
                        {
                            // The pattern is a dash of 10 followed by a gap of 10, using a
                            // positive number for a dash and a negative one for a space.
                            LineTypes.Add("UserBoxSelection", new float[2] { 10f, -10f });
                        }
                        List<Entity> list = new List<Entity>();
                        // The first four edges form the bottom face at min.Z, the next four the
                        // top face at max.Z, and the last four are the vertical edges that join
                        // the two faces' corners.
                        list.Add(new Line(new Point3D(min.X, min.Y, min.Z), new Point3D(min.X, max.Y, min.Z)));
                        list.Add(new Line(new Point3D(max.X, min.Y, min.Z), new Point3D(max.X, max.Y, min.Z)));
                        list.Add(new Line(new Point3D(min.X, min.Y, min.Z), new Point3D(max.X, min.Y, min.Z)));
                        list.Add(new Line(new Point3D(min.X, max.Y, min.Z), new Point3D(max.X, max.Y, min.Z)));
                        list.Add(new Line(new Point3D(min.X, min.Y, max.Z), new Point3D(min.X, max.Y, max.Z)));
                        list.Add(new Line(new Point3D(max.X, min.Y, max.Z), new Point3D(max.X, max.Y, max.Z)));
                        list.Add(new Line(new Point3D(min.X, min.Y, max.Z), new Point3D(max.X, min.Y, max.Z)));
                        list.Add(new Line(new Point3D(min.X, max.Y, max.Z), new Point3D(max.X, max.Y, max.Z)));
                        list.Add(new Line(new Point3D(min.X, min.Y, min.Z), new Point3D(min.X, min.Y, max.Z)));
                        list.Add(new Line(new Point3D(min.X, max.Y, min.Z), new Point3D(min.X, max.Y, max.Z)));
                        list.Add(new Line(new Point3D(max.X, min.Y, min.Z), new Point3D(max.X, min.Y, max.Z)));
                        list.Add(new Line(new Point3D(max.X, max.Y, min.Z), new Point3D(max.X, max.Y, max.Z)));

                        foreach (Entity current in list)
                        {
                            current.LayerName = "UserBoxSelection";
                            // Each edge carries the dashed line type itself, while its colour
                            // still follows the blue layer.
                            current.LineTypeMethod = colorMethodType.byEntity;
                            current.LineTypeName = "UserBoxSelection";
                        }

                        string text = string.Empty;
                        // Each extent is formatted with the linear dimensioning decimals; in
                        // imperial units the three texts are replaced by
                        // ConversionFunctions.SetPiedPouce output with the same decimals.
                        string text2 = PrecisionToString(size.X, manager.Options.DimensioningOptions.DecimalLinear);
                        string text3 = PrecisionToString(size.Y, manager.Options.DimensioningOptions.DecimalLinear);
                        string text4 = PrecisionToString(size.Z, manager.Options.DimensioningOptions.DecimalLinear);
                        if (Param.Unite == Unite.Imperial)
                        {
                            text2 = ConversionFunctions.SetPiedPouce(size.X, manager.Options.DimensioningOptions.DecimalLinear);
                            text3 = ConversionFunctions.SetPiedPouce(size.Y, manager.Options.DimensioningOptions.DecimalLinear);
                            text4 = ConversionFunctions.SetPiedPouce(size.Z, manager.Options.DimensioningOptions.DecimalLinear);
                        }
                        // The three sizes are joined by tabs in X, Y, Z order, so a 100 × 50 × 20
                        // box gives its three formatted values separated by two tabs.
                        text = text2 + "\t" + text3 + "\t" + text4;

                        // The label is anchored at the max corner and kept in lblBbox so
                        // HideBoundingBox can find and remove it.
                        lblBbox = new TextOnly(max, text, new Font("Arial", 10f), Color.Blue);
                        ActiveViewport.Labels.Add(lblBbox);

                        if (!Blocks.Contains("UserBoxSelection"))
                        {
                            Block block = new Block("UserBoxSelection");
                            block.Entities.AddRange(list);
                            Blocks.Add(block);
                        }

                        // The edges already use absolute coordinates, so the block is inserted at
                        // the origin with no rotation.
                        blkRefBbox = new BlockReference(Point3D.Origin, "UserBoxSelection", 0d);
                        blkRefBbox.LineTypeMethod = colorMethodType.byEntity;
                        // The reference goes on the box layer, and blkRefBbox keeps it so
                        // HideBoundingBox can remove this exact entity.
                        Entities.Add(blkRefBbox, "UserBoxSelection");
                        RefreshViewport(true);
                    }
                }
                catch
                {
                }
            }
        }
        protected internal void HideBoundingBox()
        {
            // With an empty scene nothing is removed, including the block, so ShowBoundingBox
            // stays blocked until this runs on a non-empty scene.
            if (base.Entities != null && base.Entities.Count > 0)
            {
                try
                {
                    // The reference is removed before the block it points to, so no scene entity
                    // still names the block when the block goes.
                    if (blkRefBbox != null && base.Entities.Contains(blkRefBbox))
                    {
                        base.Entities.Remove(blkRefBbox);
                        // Clearing the field makes a repeated call skip this step.
                        blkRefBbox = null;
                    }
                    if (lblBbox != null && base.ActiveViewport != null && base.ActiveViewport.Labels.Contains(lblBbox))
                    {
                        base.ActiveViewport.Labels.Remove(lblBbox);
                        lblBbox = null;
                    }
                    if (base.Blocks.Contains("UserBoxSelection"))
                    {
                        Block block = base.Blocks["UserBoxSelection"];
                        if (block != null)
                        {
                            base.Blocks.Remove(block);
                        }
                    }
                    // The layer and line type go last, after the block whose edges used them.
                    if (base.Layers.Contains("UserBoxSelection"))
                    {
                        Layer layer = base.Layers["UserBoxSelection"];
                        if (layer != null)
                        {
                            base.Layers.Remove(layer);
                        }
                    }
                    if (base.LineTypes.Contains("UserBoxSelection"))
                    {
                        LineType lineType = base.LineTypes["UserBoxSelection"];
                        if (lineType != null)
                        {
                            base.LineTypes.Remove(lineType);
                        }
                    }
                    // Any exception during removal is caught and ignored, so a partial removal
                    // leaves whatever was not yet reached.
                    RefreshViewport(true);
                }
                catch
                {
                }
            }
        }
        #region ----- Timers -----

        /// <summary>
        /// The event uses explicit add and remove accessors over this private field, so only this
        /// class can raise it.
        /// </summary>
        private EventHandler workUnitStart;
        /// <summary>
        /// Gère le moment où une unité de travail démarre
        /// </summary>
        public event EventHandler WorkUnitStart
        {
            add
            {
                workUnitStart += value;
            }
            remove
            {
                workUnitStart -= value;
            }
        }
        /// <summary>
        /// Construire les unités de travail
        /// </summary>
        protected virtual void BuildWorkUnit()
        {
        }
        /// <summary>
        /// Lit les unités de travail
        /// </summary>
        protected virtual void ReadWorkUnit()
        {
        }
        /// <summary>
        /// Iveque l'action planifié avant de commencer l'execution du Work Unit
        /// </summary>
        protected virtual void WorkUnitStarted()
        {
            if (workUnitStart != null)
            {
                // The work unit itself, not the viewport, is passed as the sender.
                workUnitStart(workUnit, new EventArgs());
            }
        }
        /// <summary>
        /// Iveque l'action planifié avant de terminer l'execution du Work Unit
        /// </summary>
        protected virtual void WorkUnitCompleted()
        {
            // The status is set first, so it already holds the outcome when EndModeler runs; the
            // other three end handlers follow the same order.
            status = ModelerStatus.Completed;
            EndModeler();
        }
        /// <summary>
        /// Iveque l'action planifié avant de terminer l'execution du Work Unit
        /// </summary>
        protected virtual void WorkUnitAborted()
        {
            status = ModelerStatus.Aborted;
            EndModeler();
        }
        /// <summary>
        /// Iveque l'action planifié avant de terminer l'execution du Work Unit
        /// </summary>
        protected virtual void WorkUnitCancelled()
        {
            status = ModelerStatus.Cancelled;
            EndModeler();
        }
        /// <summary>
        /// Iveque l'action planifié avant de terminer l'execution du Work Unit
        /// </summary>
        protected virtual void WorkUnitFailed()
        {
            status = ModelerStatus.Failed;
            EndModeler();
        }
        /// <summary>
        /// Créer le context menu
        /// </summary>
        protected void CreateContextMenu()
        {
            // A single ButtonItem serves as the popup container, and its open and close events are
            // sent to ContextMenuPopupShow and ContextMenuPopupClosed.
            _btnAddItem = new ButtonItem();
            _btnAddItem.PopupOpen += ContextMenuPopupShow;
            _btnAddItem.PopupClose += ContextMenuPopupClosed;
            _contextMenuBar = new ContextMenuBar();
            _contextMenuBar.Items.Add(_btnAddItem);
            // This ties the button's popup to the viewport control, so a right-click on the
            // viewport opens it.
            _contextMenuBar.SetContextMenuEx(this, _btnAddItem);
        }
        /// <summary>
        /// Detruit le context menu
        /// </summary>
        protected void DisposeContextMenu()
        {
            if (_contextMenuBar != null)
            {
                _contextMenuBar.Dispose();
                // Clearing the field makes a second call do nothing.
                _contextMenuBar = null;
            }
        }

        /// <summary>
        /// Crée le timer associé aux unités de travail
        /// </summary>
        protected virtual void SetTimer()
        {
            // The timer is built with a zero waiting time, and useTimer starts false.
            waitingTime = 0;
            timer = new GraphicTimer(waitingTime);
            useTimer = false;
            // The delegate is kept in a field so InvokeGraphicsTimerChanged can marshal updates to
            // GraphicsTimerChanged.
            graphicsTimerChanged = new ViewportEyeshot.GraphicsTimerChangedHandler(GraphicsTimerChanged);
        }
        /// <summary>
        /// Détruit le timer associé
        /// </summary>
        protected virtual void DisposeTimer()
        {
            if (timer != null)
            {
                // The timer is stopped before it is disposed, and the delegate is cleared so
                // InvokeGraphicsTimerChanged no longer forwards anything.
                timer.Stop();
                timer.Dispose();
                timer = null;
                graphicsTimerChanged = null;
            }
        }
        /// <summary>
        /// Détruit l'unité de travail: its handlers are removed before it is disposed, so a
        /// unit finishing meanwhile reaches no viewport.
        /// </summary>
        protected virtual void DisposeWorkUnit()
        {
            if (workUnit != null)
            {
                UnhandleWorkUnitEvents();
                workUnit.Dispose();
                // Clearing the field makes a second call skip disposal.
                workUnit = null;
            }
        }
        #endregion
        
        private void OnNoOpEvent(object sender, EventArgs e)
        {
        }

        protected virtual void InvokeGraphicsTimerChanged(GraphicsObject graphics)
        {
            try
            {
                // Control.Invoke needs a live window handle, so the call is skipped before the
                // handle exists or after disposal, and also once DisposeTimer has cleared the
                // delegate.
                if (graphicsTimerChanged != null && IsHandleCreated && !IsDisposed)
                {
                    // Invoke runs the delegate synchronously on the control's UI thread with
                    // graphics as its only argument, and any exception it throws is caught and
                    // ignored.
                    Invoke(graphicsTimerChanged, graphics);
                }
            }
            catch
            {
            }
        }
        protected virtual void GraphicsTimerChanged(GraphicsObject graphics)
        {
            // Runs on the UI thread when reached through InvokeGraphicsTimerChanged, handing the
            // timer's graphics object to SetGraphics.
            SetGraphics(graphics, true);
        }
    }
}
