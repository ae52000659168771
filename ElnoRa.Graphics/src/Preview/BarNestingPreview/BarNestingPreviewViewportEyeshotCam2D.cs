/*
 * Shows a 2D Eyeshot preview of a bar nesting drawing and keeps its entity selection in step with
 * nesting items. SetGraphics stores the drawing, and UpdateViewport aborts any running modeler,
 * starts a new one and hands the drawing to the work unit, running it asynchronously or
 * synchronously as the Eyeshot options say. When the work unit completes, ReadWorkUnit copies its
 * entity groups into Entities, its cotation labels into the active viewport and its hole legends
 * into the legend, then refreshes. The select methods match entities to nesting items by the bar
 * id, position and item order stored in each entity's metadata. All of these share the inherited
 * graphics, workUnit, exception, status and isAborting state.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;

using ValvoNia.Base.Extensions;

using s = ValvoNia.Base;
using cad = ValvoNia.Cad;
using g = Jalvavel.Graphics;

using gi = Jalvavel.Graphics.Items;

using ss = ValvoNia.UI;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;

using Main = ValvoNia.Cad.LocalSettings;

namespace ElnoRa.Graphics.Preview.BarNestingPreview
{
    /// <summary>
    /// Defines an EyeshotCam2D viewport for the bar nesting preview.
    /// </summary>
    [DesignTimeVisible(false)]
    public class BarNestingPreviewViewportEyeshotCam2D : ViewportEyeshot2D, IGraphicEyeshotModeler, IGraphicModeler
    {
        /// <summary>
        /// Gets the drawing workunit.
        /// </summary>
        public new BarNestingEyeshotCam2DWorkUnit2D WorkUnit
        {
            get
            {
                // The cast relies on BuildWorkUnit having created a
                // BarNestingEyeshotCam2DWorkUnit2D. A null workUnit gives null, and a work unit of
                // any other type throws an InvalidCastException.
                return (BarNestingEyeshotCam2DWorkUnit2D)workUnit;
            }
        }
        /// <summary>
        /// Initializes a new instance of the BarNestingPreviewViewportEyeshotCam2D class.
        /// </summary>
        /// <param name="manager">The graphic manager.</param>
        /// <param name="name">The vieport name.</param>
        public BarNestingPreviewViewportEyeshotCam2D(GraphicManager manager, string name = "") :
            base(manager, name)
        {
            // These inherited fields tell the base viewport that this is a 2D EyeshotCam2D
            // viewport.
            this.type = ViewportType.EyeshotCam2D;
            this.displayType = DisplayType.Display2D;
        }

        protected override void SetTimer()
        {
            // The base timer setup always runs first, so synchronous mode keeps the base settings
            // unchanged.
            base.SetTimer();

            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
            {
                // Only asynchronous mode enables the timer, with a waiting time of 100.
                this.timer.WaitingTime = 100;
                this.useTimer = true;
            }
        }


        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            // These colors apply to every style except Standard. Standard switches to a lime
            // background and dark gray grids.
            Color backgroundColor = Color.LightGray;
            Color gridColor = Color.Black;

            if (Main.GraphicOptions.Style2D == cad.Graphics.GraphicStyle.Standard)
            {
                backgroundColor = Color.Lime;
                gridColor = Color.DarkGray;
            }

            // The BarNesting and Markings layers share the background color, so both change
            // together with the style.
            base.Layers.AddOrReplace(new Layer("BarNesting", backgroundColor));
            base.Layers.AddOrReplace(new Layer("Grids", gridColor));
            base.Layers.AddOrReplace(new Layer("Markings", backgroundColor));
            // Layers created without a color, such as Nesting, Orders, Legends and Scribings, take
            // the default color of Layer.
            base.Layers.AddOrReplace(new Layer("Nesting"));
            base.Layers.AddOrReplace(new Layer("Toolpath", Color.Cyan));
            base.Layers.AddOrReplace(new Layer("Blankings", Color.Yellow));
            base.Layers.AddOrReplace(new Layer("Bar", Color.Red));
            base.Layers.AddOrReplace(new Layer("Folds", Color.LightGreen));
            base.Layers.AddOrReplace(new Layer("Arrows", Color.DeepPink));
            // The Cotation color is fully opaque, with red 255, green 128 and blue 0.
            base.Layers.AddOrReplace(new Layer("Cotation", Color.FromArgb(255, 255, 128, 0)));
            base.Layers.AddOrReplace(new Layer("Orders"));
            base.Layers.AddOrReplace(new Layer("Legends"));
            base.Layers.AddOrReplace(new Layer("Scribings"));
        }

        protected override void SetLabelsSettings(int vptIndex)
        {
            // Labels must be shown, or the cotation LeaderAndText labels that ReadWorkUnit adds to
            // the active viewport would not appear.
            base.Viewports[vptIndex].ShowLabels = true;
        }

        protected override void SetDisplaySettings(int vptIndex)
        {
            // Flat display mode is used, with every edge drawn in one single color instead of a
            // per-entity color.
            base.Viewports[vptIndex].DisplayMode = devDept.Eyeshot.displayType.Flat;

            base.Flat.EdgeColorMethod = edgeColorMethodType.SingleColor;
        }

        /// <summary>
        /// Inherited from Control.
        /// </summary>
        /// <param name="e">The EventArgs instance containing the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The view is refit after every resize, so the whole preview stays in view whatever
            // the new control size is.
            this.ZoomFit();
        }


        /// <summary>
        /// Set the drawing.
        /// </summary>
        /// <param name="graphics">The drawing.</param>
        /// <param name="update">true to update the viewport, else false.</param>
        public override void SetGraphics(g.GraphicsObject graphics, bool update = true)
        {
            // Only the reference is stored. With update false, nothing is drawn until a later
            // UpdateViewport call.
            this.graphics = graphics;

            if (update)
            {
                // The update is never forced from here, so the work unit decides whether unchanged
                // graphics need new work.
                UpdateViewport(false, true);
            }
        }

        /// <summary>
        /// Updates the viewport.
        /// </summary>
        /// <param name="force">True to force the update process, else false.</param>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                // A modeler that is still running is aborted first, so a new update never overlaps
                // an older work unit.
                if (this.IsModeling)
                {
                    this.AbortModeler();
                }

                this.StartModeler();

                // The main bar is taken out before modeling so that its ErrorType can be checked
                // once the work unit has been started. It stays null unless the drawing is a bar
                // nesting with both Entities and BarNestings set.
                g.MainBarNestingGraphics bar = null;

                if (this.graphics != null && this.graphics.Type == g.ObjectType.BarNesting)
                {
                    g.BarNestingObject nest = this.graphics as g.BarNestingObject;

                    if (nest.Entities != null)
                    {
                        if (nest.BarNestings != null)
                        {
                            bar = nest.MainBar;
                        }
                    }
                }

                // An abort raised while the modeler was starting is honored here: the modeler is
                // reset and no work unit runs.
                if (this.isAborting)
                {
                    this.ResetModeler();

                    return;
                }

                if (this.workUnit != null)
                {
                    this.RunModeler();

                    // With a false return, the modeler is completed and ended right away. With
                    // true, it stays open, and the work unit's outcome is handled by
                    // WorkUnitCompleted, WorkUnitFailed or WorkUnitCancelled.
                    if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                    {
                        if(this.workUnit.WorkAsync(graphics, force) == false)
                        {
                            this.status = ModelerStatus.Completed;
                            this.EndModeler();
                        }
                    }
                    else
                    {
                        if (this.workUnit.WorkSync(graphics, force) == false)
                        {
                            this.status = ModelerStatus.Completed;
                            this.EndModeler();
                        }
                    }
                }
                else
                {
                    // Without a work unit there is nothing to model, so the viewport is cleared
                    // and the modeler is closed at once.
                    this.ClearViewport(false);

                    this.status = ModelerStatus.Completed;
                    this.EndModeler();
                }

                // A bar error is only recorded in exception. The work unit has already been
                // started and the modeler is not ended here, and the return only skips the drawing
                // type check below.
                if (bar != null)
                {
                    if (bar.ErrorType != g.EntityErrorType.None)
                    {
                        this.exception = new g.GraphicException(bar.ErrorType);
                        return;
                    }
                }

                // A drawing of another type records DrawingNotLoaded. A null drawing records no
                // exception at all.
                if (this.graphics != null && this.graphics.Type != g.ObjectType.BarNesting)
                {
                    this.exception = new g.GraphicException(g.EntityErrorType.DrawingNotLoaded);
                    return;
                }     
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including a null cast result, becomes a
                // ModelerFailure. The viewport is then cleared and the modeler is closed so its
                // status ends as Completed.
                this.exception = new g.GraphicException(g.EntityErrorType.ModelerFailure, ex);

                this.ClearViewport(false);

                this.status = ModelerStatus.Completed;
                this.EndModeler();
            }
        }

        protected override void WorkUnitCompleted()
        {
            // The results are read before the base handler runs, so the entities, labels and
            // legend are in place before the base completion handling.
            ReadWorkUnit();

            base.WorkUnitCompleted();
        }

        protected override void WorkUnitFailed()
        {
            // The work unit's exception, if any, replaces the viewport's. Errors here are
            // swallowed so that base.WorkUnitFailed always runs.
            try
            {
                if (this.WorkUnit != null)
                {
                    if (this.WorkUnit.Exception != null)
                    {
                        this.exception = this.WorkUnit.Exception;
                    }
                }    
            }
            catch
            {
            }

            base.WorkUnitFailed();
        }

        protected override void WorkUnitCancelled()
        {
            // A cancellation that this viewport did not request is treated as a ModelerFailure,
            // but any partial results are still read and shown before the base cancel handling. A
            // requested abort only ends the modeler.
            if (this.isAborting == false)
            {
                this.exception = new g.GraphicException(g.EntityErrorType.ModelerFailure);

                ReadWorkUnit();
                base.WorkUnitCancelled();

                return;
            }

            this.EndModeler();
        }

        /// <summary>
        /// Selects an item.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void SelectItem(gi.Item item)
        {
            // Selection is applied only to a bar nesting drawing that has entities. The refresh at
            // the end runs in every case.
            if (this.graphics != null && this.graphics.Type == g.ObjectType.BarNesting)
            {
                if ((this.graphics as g.BarNestingObject).Entities != null)
                {
                    if (this.Entities != null && this.Entities.Count > 0)
                    {
                        foreach (Entity entity in this.Entities)
                        {
                            if (entity.EntityData != null)
                            {
                                if (entity.EntityData is cad.Graphics.GraphicsMetadata)
                                {
                                    // The value -1 is both the starting value and the argument
                                    // passed to ToInt32. Entities without usable metadata
                                    // therefore compare with -1 on all three keys.
                                    Int32 barid = -1;
                                    Int32 position = -1;
                                    Int32 order = -1;

                                    cad.Graphics.GraphicsMetadata metadata = entity.EntityData as ValvoNia.Cad.Graphics.GraphicsMetadata;

                                    if (metadata != null)
                                    {
                                        barid = metadata["BarId"].ToInt32(-1);
                                        position = metadata["Position"].ToInt32(-1);
                                        order = metadata["ItemOrder"].ToInt32(-1);
                                    }

                                    // A null item or one that is not a NestingItem leaves every
                                    // entity's selection as it was. Otherwise each metadata entity
                                    // is selected exactly when all three keys match. For example,
                                    // an item with BarId 2, Position 3 and ItemOrder 1 selects
                                    // only the entities with 2, 3 and 1, and deselects all others.
                                    if (item != null && item.Type == g.ItemType.NestingItem)
                                    {
                                        gi.NestingItem nestingItem = item as gi.NestingItem;

                                        if (nestingItem.BarId == barid && nestingItem.Position == position && nestingItem.ItemOrder == order)
                                        {
                                            entity.Selected = true;
                                        }
                                        else
                                        {
                                            entity.Selected = false;
                                        }
                                    }
                                }
                            }      
                        }
                    }
                }
            }
            
            // The refresh always runs, even when no selection changed.
            this.RefreshViewport(false);
        }

        /// <summary>
        /// Selects a list of items.
        /// </summary>
        /// <param name="items">The list of items.</param>
        public override void SelectItems(List<gi.Item> items)
        {
            if (this.graphics != null && this.graphics.Type == g.ObjectType.BarNesting)
            {
                if ((this.graphics as g.BarNestingObject).Entities != null)
                {
                    if (this.Entities != null && this.Entities.Count > 0)
                    {
                        foreach (Entity entity in this.Entities)
                        {
                            if (entity.EntityData != null)
                            {
                                if (entity.EntityData is cad.Graphics.GraphicsMetadata)
                                {
                                    Int32 barid = -1;
                                    Int32 position = -1;
                                    Int32 order = -1;

                                    cad.Graphics.GraphicsMetadata metadata = entity.EntityData as ValvoNia.Cad.Graphics.GraphicsMetadata;

                                    if (metadata != null)
                                    {
                                        barid = metadata["BarId"].ToInt32(-1);
                                        position = metadata["Position"].ToInt32(-1);
                                        order = metadata["ItemOrder"].ToInt32(-1);
                                    }

                                    // A null list leaves this entity's selection unchanged. A list
                                    // with no NestingItem among its items does the same.
                                    if (items != null)
                                    {
                                        foreach (var item in items)
                                        {
                                            // Items are checked in list order. Each non-matching
                                            // NestingItem clears the selection, and the first
                                            // match sets it and stops the loop, so later items
                                            // cannot clear it. For example, with items [A, B] and
                                            // an entity that matches B, A sets it false and then B
                                            // sets it true.
                                            if (item != null && item.Type == g.ItemType.NestingItem)
                                            {
                                                gi.NestingItem nestingItem = item as gi.NestingItem;

                                                if (nestingItem.BarId == barid && nestingItem.Position == position && nestingItem.ItemOrder == order)
                                                {
                                                    entity.Selected = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    entity.Selected = false;
                                                }
                                            }
                                        }

                                    }
                                }
                            }         
                        }
                    }
                }
            }

            this.RefreshViewport(false);
        }

        /// <summary>
        /// Unselects the item.
        /// </summary>
        public override void UnselectItems()
        {
            // Only entities that carry GraphicsMetadata are cleared. Any other selected entity
            // stays selected.
            if (this.graphics != null && this.graphics.Type == g.ObjectType.BarNesting)
            {
                if ((this.graphics as g.BarNestingObject).Entities != null)
                {
                    if (this.Entities != null && this.Entities.Count > 0)
                    {
                        foreach (Entity entity in this.Entities)
                        {
                            if (entity.EntityData != null)
                            {
                                if (entity.EntityData is cad.Graphics.GraphicsMetadata)
                                {
                                    entity.Selected = false;
                                }
                            }  
                        }
                    }
                }
            }

            this.RefreshViewport(false);
        }

        /// <summary>
        /// Builds a new drawingWorkUnit.
        /// </summary>
        protected override void BuildWorkUnit()
        {
            // The WorkUnit property cast depends on this exact type being created here.
            workUnit = new BarNestingEyeshotCam2DWorkUnit2D(this);
        }

        protected override void ReadWorkUnit()
        {
            try
            {
                // Results are added to Entities, and nothing is cleared here. Groups are added in
                // a fixed order: outlines, bar stock, inlines, holes, leadcuts, scribings, folds,
                // markings, millings, then toolpaths. Null or empty groups are skipped.
                if (this.WorkUnit != null)
                {
                    if (this.WorkUnit.Outlines != null && this.WorkUnit.Outlines.Count > 0)
                    {
                        // Each of these groups maps an integer key to a list of entities, and
                        // every list of every key is added.
                        foreach (int index in this.WorkUnit.Outlines.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Outlines[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.OutlinesBarStock != null && this.WorkUnit.OutlinesBarStock.Count > 0)
                    {
                        // The bar stock outlines are a single flat list rather than a keyed group.
                        List<Entity> entities = this.WorkUnit.OutlinesBarStock;

                        foreach (Entity entity in entities)
                        {
                            this.Entities.Add(entity);
                        }
                    }

                    if (this.WorkUnit.Inlines != null && this.WorkUnit.Inlines.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Inlines.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Inlines[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Holes != null && this.WorkUnit.Holes.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Holes.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Holes[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Leadcuts != null && this.WorkUnit.Leadcuts.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Leadcuts.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Leadcuts[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Scribings != null && this.WorkUnit.Scribings.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Scribings.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Scribings[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Folds != null && this.WorkUnit.Folds.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Folds.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Folds[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Markings != null && this.WorkUnit.Markings.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Markings.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Markings[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Millings != null && this.WorkUnit.Millings.Count > 0)
                    {
                        foreach (int index in this.WorkUnit.Millings.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Millings[index];

                            foreach (Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if (this.WorkUnit.Toolpaths != null && this.WorkUnit.Toolpaths.Count > 0)
                    {
                        foreach(int index in this.WorkUnit.Toolpaths.Keys)
                        {
                            List<Entity> entities = this.WorkUnit.Toolpaths[index];

                            foreach(Entity entity in entities)
                            {
                                this.Entities.Add(entity);
                            }
                        }
                    }

                    if(this.WorkUnit.Cotations != null && this.WorkUnit.Cotations.Count > 0)
                    {
                        foreach (LeaderAndText item in this.WorkUnit.Cotations)
                        {
                            // Each cotation label is recolored to the overlay line color before it
                            // goes into the active viewport's labels. This changes the label
                            // object held by the work unit.
                            item.Color = GetOverlayLineColor();
                            this.ActiveViewport.Labels.Add(item);
                        }
                    }

                    if (this.WorkUnit.HolesLegends != null)
                    {
                        if (this.WorkUnit.HolesLegends.Count > 0)
                        {
                            // The legend items are replaced only when there is at least one hole
                            // legend. With none, the legend keeps the items it already had.
                            this.legend.Items = new List<GraphicLegendItem>();

                            foreach (var item in this.WorkUnit.HolesLegends)
                            {
                                this.legend.Items.Add(item);
                            }
                        } 
                    }

                    // The refresh runs before the abort check, so the read results are drawn even
                    // when the modeler is then reset.
                    this.RefreshViewport(true);

                    if (isAborting)
                    {
                        ResetModeler();
                    }
                    else
                    {
                        // Completion is raised only when no abort was requested while the results
                        // were being read.
                        this.OnModelerCompleted();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading records DrawingError. If it happens before the
                // completion step, no completion is raised from here.
                this.exception = new g.GraphicException(g.EntityErrorType.DrawingError, ex);
            }
        }

        protected override void SetCoordinateSystemIconSettings(int vptIndex)
        {
            // The coordinate system icon is hidden for this flat preview.
            base.Viewports[vptIndex].CoordinateSystemIcon.Visible = false;
        }

        protected override void SetViewCubeSettings(int vptIndex)
        {
            // The view cube is hidden because the view stays fixed.
            base.Viewports[vptIndex].ViewCubeIcon.Visible = false;
        }

        protected override void SetRotateSettings(int vptIndex)
        {
            base.SetRotateSettings(vptIndex);

            // The base rotate settings are applied first, and rotation is then turned off so the
            // user cannot leave the 2D view.
            base.Viewports[vptIndex].Rotate.Enabled = false;
        }

        protected override void SetToolBarSettings(int vptIndex)
        {
            // The toolbar is made visible before it is built, so the toolbar built by BuildToolbar
            // is shown.
            base.Viewports[vptIndex].ToolBar.Visible = true;

            this.BuildToolbar(vptIndex);
        }

        /// <summary>
        /// Sets the default view.
        /// </summary>
        /// <param name="vptIndex">The viewport index.</param>
        public override void SetDefaultView(int vptIndex)
        {
            // The default view for this preview is the Left view.
            base.Viewports[vptIndex].SetView(viewType.Left);
        }

        protected override void SetGridSettings(int vptIndex)
        {
            Viewport vpt = base.Viewports[vptIndex];

            vpt.Grid.Visible = true;
            // The grid itself is always on, but whether the first grid shows comes from the
            // ShowGrids option.
            vpt.Grids[0].Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowGrids;

            vpt.Grid.AlwaysBehind = true;
            vpt.Grid.AutoSize = true;
            // The grid stays behind the entities, sizes itself automatically and uses a step of
            // 1000.
            vpt.Grid.Step = 1000;
        }

    }
}
