/*
 * Shows a part's CAM data as a flat 2D Eyeshot preview. UpdateViewport restarts the modeler, takes
 * the part and its CAM from the current graphics object (a part or a nesting part), and hands the
 * graphics to a work unit that runs synchronously or asynchronously depending on the Eyeshot
 * options. When the work unit completes, ReadWorkUnit copies its entity collections into Entities
 * and its label collections into the active viewport's Labels, fills the hole legend, refreshes,
 * and raises modeler completion. Errors are stored in the inherited exception field rather than
 * thrown, and the settings overrides set up labels, flat shading, a toolbar, a grid and a viewport
 * that cannot rotate.
 */
using ElnoRa.Graphics.WorkUnits;
using System.ComponentModel;
using ElnoRa.Graphics.Viewports;
using devDept.Eyeshot.Control.Labels;
using System.Collections.Generic;
using Jalvavel.Graphics;
using System;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Preview.PartPreview {
    /// <summary>
    /// Class PartPreviewEyeshotCam2DViewport.
    /// Implements the <see cref="ElnoRa.Graphics.Viewports.ViewportEyeshot2D" />
    /// Implements the <see cref="ElnoRa.Graphics.IGraphicEyeshotModeler" />
    /// </summary>
    /// <seealso cref="ElnoRa.Graphics.Viewports.ViewportEyeshot2D" />
    /// <seealso cref="ElnoRa.Graphics.IGraphicEyeshotModeler" />
    [DesignTimeVisible(false)]
    public class PartPreviewEyeshotCam2DViewport : ViewportEyeshot2D, IGraphicEyeshotModeler {

        /// <summary>
        /// The Cam
        /// </summary>
        protected CamData cam;

        /// <summary>
        /// Gets or sets a value indicating whether [authorize refresh].
        /// </summary>
        /// <value><c>true</c> if [authorize refresh]; otherwise, <c>false</c>.</value>
        public bool AuthorizeRefresh { get; set; } = true;

        /// <summary>
        /// Gets the Cam.
        /// </summary>
        internal CamData Cam { get { return cam; } }

        /// <summary>
        /// Gets the work unit.
        /// </summary>
        /// <value>The work unit.</value>
        public PartPreviewEyeshotCam2DWorkUnit2D WorkUnit { get { return (PartPreviewEyeshotCam2DWorkUnit2D)workUnit; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="PartPreviewEyeshotCam2DViewport"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="name">The name.</param>
        public PartPreviewEyeshotCam2DViewport(GraphicManager manager, string name = "") : base(manager, name) {
            // The viewport reports itself as the CAM 2D type, and cam stays null until
            // UpdateViewport finds a part that carries CAM data.
            type = ViewportType.EyeshotCam2D;
            cam = null;
            displayType = DisplayType.Display2D;
        }

        /// <summary>
        /// Sets the timer.
        /// </summary>
        protected override void SetTimer() {
            // The base timer settings are applied first; only in asynchronous mode does this
            // override set the waiting time and turn useTimer on, and in synchronous mode the base
            // values stay as they are.
            base.SetTimer();

            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous) {
                timer.WaitingTime = 100;
                useTimer = true;
            }
        }

        /// <summary>
        /// Sets the layers settings.
        /// </summary>
        protected override void SetLayersSettings() {
            base.SetLayersSettings();

            // One edge colour is shared by the EDGE2D and MARKING layers: LightGray by default,
            // Lime when the 2D style is Inverted.
            System.Drawing.Color edgecolor = System.Drawing.Color.LightGray;

            if (LocalSettings.GraphicOptions.Style2D == GraphicStyle.Inverted) {
                edgecolor = System.Drawing.Color.Lime;
            }

            // Each layer is named by the integer value of its GraphicLayer member written as a
            // string, so entities refer to layers by that number. AddOrReplace lets repeated calls
            // replace a layer instead of adding a duplicate. HOLE, HOLESURFACE and MILLING are
            // created without an explicit colour.
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.EDGE2D).ToString(), edgecolor));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.HOLE).ToString()));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.HOLESURFACE).ToString()));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.PART).ToString(), System.Drawing.Color.FromArgb(255, 255, 128, 0)));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.SINGLESURFACE).ToString(), System.Drawing.Color.Cyan));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.MARKING).ToString(), edgecolor));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.MILLING).ToString()));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.CUT).ToString(), System.Drawing.Color.Red));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.TOOLPATH).ToString(), System.Drawing.Color.Yellow));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.OUTLINES).ToString(), System.Drawing.Color.LightGreen));
            base.Layers.AddOrReplace(new devDept.Eyeshot.Layer(((int)GraphicLayer.INLINES).ToString(), System.Drawing.Color.DeepPink));
        }

        /// <summary>
        /// Sets the labels settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetLabelsSettings(int vptIndex) {
            // Labels have to be shown because sequence numbers, fold angles, cuts, macros,
            // chamfers and cotations are all added to the active viewport's Labels by
            // ReadWorkUnit.
            base.Viewports[vptIndex].ShowLabels = true;
        }

        /// <summary>
        /// Sets the display settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetDisplaySettings(int vptIndex) {
            // Flat display with edge colours taken from each entity, so the colours set on
            // entities and layers are the ones drawn.
            base.Viewports[vptIndex].DisplayMode = devDept.Eyeshot.displayType.Flat;
            base.Flat.EdgeColorMethod = devDept.Eyeshot.Control.edgeColorMethodType.EntityColor;
        }

        /// <summary>
        /// Sets the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        public override void SetGraphics(GraphicsObject graphics, bool update = true) {
            // Only stores the graphics object; passing update as false lets a caller set graphics
            // now and model later. With update true, modeling runs without forcing.
            this.graphics = graphics;

            if (update) {
                UpdateViewport(false);
            }
        }

        /// <summary>
        /// Updates the viewport.
        /// </summary>
        /// <param name="force">if set to <c>true</c> [force].</param>
        /// <param name="fullUpdate">if set to <c>true</c> [full update].</param>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true) {
            // The part is kept outside the branches so the error checks at the end can tell
            // whether part data was found.
            PartGraphics part = null;

            try {
                // A modeling run still in progress is aborted before a new one starts, so two runs
                // never fill the viewport at once.
                if (IsModeling) {
                    AbortModeler();
                }

                StartModeler();

                // cam is cleared first so CAM data from earlier graphics does not remain when the
                // new graphics has no part.
                cam = null;

                // For both supported types a part is taken only when Entities and Part are both
                // non-null; any other type or a missing member leaves part and cam null.
                if (graphics != null) {
                    if (graphics.Type == ObjectType.Part) {
                        PartObject data = (PartObject)graphics;
                        if (data.Entities != null) {
                            if (data.Part != null) {
                                part = data.Part;

                                cam = part.CAM;
                            }
                        }
                    }
                    else if (graphics.Type == ObjectType.NestingPart) {
                        NestingPartObject data = (NestingPartObject)graphics;
                        if (data.Entities != null) {
                            if (data.Part != null) {
                                part = data.Part;

                                // A nesting part always forces the work unit to redo its work,
                                // whatever force the caller passed.
                                force = true;

                                cam = part.CAM;
                            }
                        }
                    }
                }

                // If an abort was requested meanwhile, the modeler is reset and no work is
                // started.
                if (isAborting) {
                    ResetModeler();
                    return;
                }

                // RunModeler is called before the work starts. A false return from WorkAsync or
                // WorkSync marks the status Completed and ends the modeler right here; only that
                // return value decides whether the modeler ends in this method.
                if (workUnit != null) {
                    RunModeler();

                    if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous) {
                        if (!workUnit.WorkAsync(graphics, force)) {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                    else {
                        if (!workUnit.WorkSync(graphics, force)) {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                }
                else {
                    // With no work unit there is nothing to draw, so the viewport is cleared and
                    // the modeler ends at once.
                    ClearViewport(false);

                    status = ModelerStatus.Completed;
                    EndModeler();
                }

                // The part's errors are checked in a fixed order: a specified ErrorType first,
                // then an Error object with its details, and finally a missing part, which becomes
                // PARTDATANOTAVAILABLE. For example, graphics of neither supported type leave part
                // null and give that error. A part with no error leaves exception unchanged. In
                // asynchronous mode this runs after the work has been started.
                if (part != null && part.ErrorType != EntityErrorType.UNSPECIFIED) {
                    exception = new GraphicException(part.ErrorType, "");
                }
                else if (part != null && part.Error != null) {
                    exception = new GraphicException(part.Error.ErrorType, part.Error.Details);
                }
                else if (part == null) {
                    exception = new GraphicException(EntityErrorType.PARTDATANOTAVAILABLE, "");
                }
            }
            catch (Exception ex) {
                // Any exception during the update is wrapped as MODELERFAILURE, the viewport is
                // cleared and the modeler is ended, so the caller never sees the exception
                // directly.
                exception = new GraphicException(EntityErrorType.MODELERFAILURE, ex, "");
                ClearViewport(false);
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }

        /// <summary>
        /// Works the unit completed.
        /// </summary>
        protected override void WorkUnitCompleted() {
            // The work unit's results are moved into the viewport before the base completion
            // handling runs.
            ReadWorkUnit();

            base.WorkUnitCompleted();
        }

        /// <summary>
        /// Works the unit failed.
        /// </summary>
        protected override void WorkUnitFailed() {
            // If the work unit recorded an exception, it replaces the viewport's exception. Any
            // error while reading it is swallowed, so base.WorkUnitFailed always runs.
            try {
                if (WorkUnit != null) {
                    if (WorkUnit.Exception != null) {
                        exception = WorkUnit.Exception;
                    }
                }
            }
            catch { }

            base.WorkUnitFailed();
        }

        /// <summary>
        /// Works the unit cancelled.
        /// </summary>
        protected override void WorkUnitCancelled() {
            // A cancellation that did not come from an abort records ModelingCancelled but still
            // reads whatever the work unit produced before the base handler runs. During an abort,
            // only EndModeler is called and no results are read.
            if (!isAborting) {
                exception = new GraphicException(EntityErrorType.ModelingCancelled, "");

                ReadWorkUnit();

                base.WorkUnitCancelled();
                return;
            }

            EndModeler();
        }

        /// <summary>
        /// Builds the work unit.
        /// </summary>
        protected override void BuildWorkUnit() {
            // The work unit gets this viewport as its owner; the WorkUnit property casts back to
            // this type.
            workUnit = new PartPreviewEyeshotCam2DWorkUnit2D(this);
        }

        /// <summary>
        /// Reads the work unit.
        /// </summary>
        protected override void ReadWorkUnit() {
            try {
                // This colour is reassigned for cuts below; the LightGray start value is not
                // applied to any item.
                System.Drawing.Color edgecolor = System.Drawing.Color.LightGray;

                GraphicOptions options = LocalSettings.GraphicOptions;

                // If workUnit is some other type, the cast in the WorkUnit property throws
                // InvalidCastException, which the catch below records as MODELERFAILURE.
                if (WorkUnit != null) {
                    // OUTLINES
                    if (WorkUnit.Outlines != null) {
                        if (WorkUnit.Outlines.Count > 0) {
                            foreach (var item in WorkUnit.Outlines) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // INLINES
                    if (WorkUnit.Inlines != null) {
                        if (WorkUnit.Inlines.Count > 0) {
                            foreach (var item in WorkUnit.Inlines) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // HOLES
                    if (WorkUnit.Holes != null) {
                        if (WorkUnit.Holes.Count > 0) {
                            foreach (var item in WorkUnit.Holes) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // LEADCUT
                    if (WorkUnit.Leadcuts != null) {
                        if (WorkUnit.Leadcuts.Count > 0) {
                            foreach (var item in WorkUnit.Leadcuts) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // SEQUENCE
                    if (WorkUnit.SequenceLeadcut != null) {
                        // Sequence numbers for lead cuts are labels, not entities.
                        if (WorkUnit.SequenceLeadcut.Count > 0) {
                            foreach (var item in WorkUnit.SequenceLeadcut) {
                                base.ActiveViewport.Labels.Add(item);
                            }
                        }
                    }

                    // SCRIBINGS
                    if (WorkUnit.Scribings != null) {
                        if (WorkUnit.Scribings.Count > 0) {
                            foreach (var item in WorkUnit.Scribings) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // FOLDS
                    if (WorkUnit.Folds != null) {
                        if (WorkUnit.Folds.Count > 0) {
                            foreach (var item in WorkUnit.Folds) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // FOLDS
                    if (WorkUnit.FoldsAngle != null) {
                        // FoldsAngle has no Count check; an empty collection simply adds nothing.
                        foreach (var item in WorkUnit.FoldsAngle) {
                            base.ActiveViewport.Labels.Add(item);
                        }
                    }

                    // MARKINGS
                    if (WorkUnit.Markings != null) {
                        if (WorkUnit.Markings.Count > 0) {
                            foreach (var item in WorkUnit.Markings) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // MILLINGS
                    if (WorkUnit.Millings != null) {
                        if (WorkUnit.Millings.Count > 0) {
                            foreach (var item in WorkUnit.Millings) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // TOOLPATH
                    if (WorkUnit.Toolpaths != null) {
                        if (WorkUnit.Toolpaths.Count > 0) {
                            foreach (var item in WorkUnit.Toolpaths) {
                                base.Entities.Add(item);
                            }
                        }
                    }

                    // CUTS
                    if (WorkUnit.Cuts != null) {
                        if (WorkUnit.Cuts.Count > 0) {
                            // Every cut label is recoloured before it is added: Cyan with the
                            // Inverted style, Green otherwise.
                            if (options.Style2D == GraphicStyle.Inverted) {
                                edgecolor = Color.Cyan;
                            }
                            else {
                                edgecolor = Color.Green;
                            }

                            foreach (var item in WorkUnit.Cuts) {
                                item.Color = edgecolor;

                                base.ActiveViewport.Labels.Add(item);
                            }
                        }
                    }

                    // MACROS
                    if (WorkUnit.Macros != null) {
                        if (WorkUnit.Macros.Count > 0) {
                            foreach (var item in WorkUnit.Macros) {
                                base.ActiveViewport.Labels.Add(item);
                            }
                        }
                    }

                    // CHAMFERS
                    if (WorkUnit.Chamfers != null) {
                        if (WorkUnit.Chamfers.Count > 0) {
                            foreach (var item in WorkUnit.Chamfers) {
                                // Chamfer labels and cotations both take the overlay line colour,
                                // which is queried once for each item.
                                item.Color = GetOverlayLineColor();

                                base.ActiveViewport.Labels.Add(item);
                            }
                        }
                    }

                    // COTATIONS
                    if (WorkUnit.Cotations != null) {
                        if (WorkUnit.Cotations.Count > 0) {
                            // The foreach casts each cotation to LeaderAndText, so an item of any
                            // other type throws and ends the read through the catch.
                            foreach (LeaderAndText item in WorkUnit.Cotations) {
                                item.Color = GetOverlayLineColor();

                                base.ActiveViewport.Labels.Add(item);
                            }
                        }
                    }

                    // LEGENDS
                    if (WorkUnit.HolesLegends != null) {
                        if (WorkUnit.HolesLegends.Count > 0) {
                            // The legend items are replaced with a new list only when hole legends
                            // exist; when HolesLegends is null or empty, legend.Items is left as
                            // it was.
                            legend.Items = new List<GraphicLegendItem>();

                            foreach (var item in WorkUnit.HolesLegends) {
                                legend.Items.Add(item);
                            }
                        }
                    }

                    // The refresh runs once, after every collection has been added.
                    RefreshViewport(true);

                    // An abort requested during reading resets the modeler instead of raising
                    // completion.
                    if (isAborting) {
                        ResetModeler();
                        return;
                    }

                    OnModelerCompleted();
                }
            }
            catch (Exception ex) {
                // A failure while reading records MODELERFAILURE. If the failure happens before
                // OnModelerCompleted is reached, completion is not raised here.
                exception = new GraphicException(EntityErrorType.MODELERFAILURE, ex, "");
            }
        }

        /// <summary>
        /// Sets the coordinate system icon settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetCoordinateSystemIconSettings(int vptIndex) {
            // The coordinate system icon is hidden for this 2D preview.
            base.Viewports[vptIndex].CoordinateSystemIcon.Visible = false;
        }

        /// <summary>
        /// Sets the view cube settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetViewCubeSettings(int vptIndex) {
            // The view cube is hidden as well.
            base.Viewports[vptIndex].ViewCubeIcon.Visible = false;
        }

        /// <summary>
        /// Sets the rotate settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetRotateSettings(int vptIndex) {
            // The base rotate settings are applied first and then rotation is switched off, so
            // whatever the base sets, rotation stays disabled.
            base.SetRotateSettings(vptIndex);

            base.Viewports[vptIndex].Rotate.Enabled = false;
        }

        /// <summary>
        /// Sets the tool bar settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetToolBarSettings(int vptIndex) {
            // The toolbar is made visible before BuildToolbar fills it for the same viewport
            // index.
            base.Viewports[vptIndex].ToolBar.Visible = true;

            BuildToolbar(vptIndex);
        }

        /// <summary>
        /// Sets the default view.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        public override void SetDefaultView(int vptIndex) {
            // The default view is chosen by casting a raw number to viewType. The method is
            // public, so callers can restore this view.
            base.Viewports[vptIndex].SetView((devDept.Eyeshot.viewType) 4);
        }

        /// <summary>
        /// Sets the grid settings.
        /// </summary>
        /// <param name="vptIndex">Index of the viewport.</param>
        protected override void SetGridSettings(int vptIndex) {
            // The main grid is always on, autosized and drawn behind the geometry, with a fixed
            // step of 1000. Only the first grid in Grids follows the ShowGrids option, which
            // requires at least one grid to exist.
            devDept.Eyeshot.Control.Viewport vpt = base.Viewports[vptIndex];
            vpt.Grid.Visible = true;
            vpt.Grids[0].Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowGrids;
            vpt.Grid.AlwaysBehind = true;
            vpt.Grid.AutoSize = true;
            vpt.Grid.Step = 1000;
        }
    }
}
