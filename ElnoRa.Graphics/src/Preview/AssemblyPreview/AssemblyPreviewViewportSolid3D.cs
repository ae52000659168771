/*
 * Shows an assembly preview in an Eyeshot 3D viewport. UpdateViewport checks the
 * ProjectPreviewObject's parts to choose a notification, sets the work unit's full-view flag from
 * the partial-view option, and hands the graphics to an AssemblyPreviewWorkUnitSolid3D to build
 * either synchronously or in the background. When the build completes or is cancelled,
 * ReadWorkUnit places the built part and feature entities with per-part matrices, then regenerates
 * and refreshes the view. Shared state comes from the base viewport: graphics, workUnit,
 * exception, status and isAborting. Every placement group checks isAborting, so an abort stops
 * placement part-way through.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Eyeshot = global::devDept.Eyeshot;
using EyeshotControl = global::devDept.Eyeshot.Control;
using EyeshotEntities = global::devDept.Eyeshot.Entities;
using EyeshotGeometry = global::devDept.Geometry;

using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Properties;
using ValvoNia.Cad.Geometry.Array;
using Core = ValvoNia;


namespace ElnoRa.Graphics.Preview.AssemblyPreview
{
    /// <summary>
    /// The attribute keeps this sealed viewport out of designer toolboxes; it is created in code
    /// with a GraphicManager, whose Options drive every mode switch below.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class AssemblyPreviewViewportSolid3D : ElnoRa.Graphics.Viewports.ViewportSolid3D
    {
        #region Properties
        /// <summary>
        /// Casts the base workUnit field; BuildWorkUnit always stores an
        /// AssemblyPreviewWorkUnitSolid3D, so the cast holds for units built here, and a null field
        /// gives null.
        /// </summary>
        public AssemblyPreviewWorkUnitSolid3D WorkUnit { get { return (AssemblyPreviewWorkUnitSolid3D)workUnit; } }
        #endregion
        #region Constructor
        /// <summary>
        /// All setup is left to the base viewport; the name defaults to an empty string.
        /// </summary>
        public AssemblyPreviewViewportSolid3D(GraphicManager manager, string name = "") : base(manager, name)
        {
        }
        #endregion
        #region Eyeshot Override
        /// <summary>
        /// The base setup runs first, so the asynchronous values assigned below take precedence
        /// over any it set.
        /// </summary>
        protected override void SetTimer()
        {
            base.SetTimer();

            // Only the asynchronous mode uses the timer, polling every 100 ms for the background
            // build.
            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
            {
                timer.WaitingTime = 100.0;
                useTimer = true;
            }
        }
        /// <summary>
        /// Called to set up layers; the base layers are created first, and the Contains check stops
        /// the balance layer name from being added twice.
        /// </summary>
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            if (!Layers.Contains("3D-Balances"))
                Layers.Add("3D-Balances", System.Drawing.Color.Gray);

            // Removes the first layer set by the base class after the gray balance layer is
            // ensured.
            Layers.RemoveAt(0);
        }

        /// <summary>
        /// Builds on the base toolbar for the given viewport index; a null list from the base is
        /// returned unchanged, with no notification button added.
        /// </summary>
        protected override List<EyeshotControl.ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            List<EyeshotControl.ToolBarButton> buttons = base.GetToolbarButtons(vptIndex);

            if (buttons != null)
            {
                // The button is named "showNotification", uses the warning bitmap and a translated
                // tooltip, and is a push button, not a toggle.
                Eyeshot.Control.ToolBarButton displayNotification = new EyeshotControl.ToolBarButton(
                    Resources.Warning_32.ToBitmap(),
                    "showNotification",
                    Core.Base.Traduction.TradWord("Notifications"),
                    EyeshotControl.ToolBarButton.styleType.PushButton, false, true);
                // The notification button is placed first in the toolbar.
                buttons.Insert(0, displayNotification);
            }
            return buttons;
        }
        #endregion
        #region IGraphicsViewport
        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            // Stored even when update is false, so a later UpdateViewport or ReadWorkUnit works on
            // this object.
            this.graphics = graphics;

            if (update)
            {
                // With partial view enabled the first update is not a full one.
                if (!manager.Options.PreviewOptions.AssemblyPreviewUsePartialView)
                    UpdateViewport(false);
                else
                    UpdateViewport(false, false);
            }
        }
        /// <summary>
        /// Starts one preview build: aborts any running build, starts the modeler, checks the
        /// parts, then either queues the work unit or clears the view and ends the modeler. force
        /// and fullUpdate only matter with partial view. For example, with partial view on,
        /// SetGraphics calls this with (false, false), so GetFullView is false; a later call with
        /// (false, true) sets it true; any forced call sets it false.
        /// </summary>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                // A running build is aborted before a new one starts so two builds never write the
                // same work unit.
                if (IsModeling)
                {
                    AbortModeler();
                }
                
                //Reset
                StartModeler();
                // These flags only pick the notification at the end. If several apply, the order
                // is NoModel, then NoPiece, then ErrorGraphic. A preview with one meshless part
                // and one part in error therefore reports NoPiece.
                bool modelExist = false;
                bool pieceMissing = false;
                bool errorExist = false;
                // Scans the parts only to decide what notification to raise; a part with no mesh
                // or with an error does not stop the build.
                if (graphics != null && graphics.Type == ObjectType.ProjectPreview)
                {
                    ProjectPreviewObject graph = graphics as ProjectPreviewObject;
                    if (graph.Entities != null && graph.Entities.Count > 0)
                    {
                        modelExist = true;
                        // Each entity is taken as PartGraphics; a part can set both flags at once.
                        foreach (PartGraphics part in graph.Entities)
                        {
                            if (part.Mesh == null)
                                pieceMissing = true;
                            if (part.Error != null)
                                errorExist = true;
                        }
                    }
                }

                //Handler before Modeling.
                if (isAborting)
                {
                    // An abort requested during the scan resets the modeler and returns before any
                    // notification is set, so exception keeps its previous value.
                    ResetModeler();
                    return;
                }
                else if (modelExist)
                {
                    if (workUnit != null)
                    {
                        // The modeler is put in its running state before the full-view flag is set
                        // and the work is handed over.
                        RunModeler();

                        // Without partial view the whole model is always built; with it, a full
                        // view is built only on a full, non-forced update.
                        if (!manager.Options.PreviewOptions.AssemblyPreviewUsePartialView)
                            WorkUnit.GetFullView = true;
                        else
                            WorkUnit.GetFullView = fullUpdate && !force;


                        if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                        {
                            // A false return means nothing was queued, so the modeler is closed
                            // here; otherwise completion arrives through WorkUnitCompleted.
                            if (!workUnit.WorkAsync(graphics, force))
                            {
                                status = ModelerStatus.Completed;
                                EndModeler();
                            }
                        }
                        else
                        {
                            // The synchronous branch handles a false return the same way as the
                            // asynchronous one, closing the modeler here.
                            if (!workUnit.WorkSync(graphics, force))
                            {
                                status = ModelerStatus.Completed;
                                EndModeler();
                            }
                        }
                    }
                    else
                    {
                        // With no work unit there is nothing to build, so the viewport is cleared
                        // and the modeler ended to leave a consistent state.
                        ClearViewport(false);
                        status = ModelerStatus.Completed;
                        EndModeler();
                    }
                }
                else
                {
                    ClearViewport(false);
                    // An empty or non-preview graphics object also ends with a cleared view and a
                    // completed modeler.
                    status = ModelerStatus.Completed;
                    EndModeler();
                }
                //Only for handling notificaton.
                if (graphics != null && graphics.Type != ObjectType.ProjectPreview)
                    exception = new GraphicException(EntityErrorType.SpecificError, "");
                // NoModel is also set when graphics is not a project preview, since modelExist
                // stays false.
                if (!modelExist)
                    exception = new GraphicException(EntityErrorType.NoModel, "");
                else if (pieceMissing)
                    exception = new GraphicException(EntityErrorType.NoPiece, "");
                else if (errorExist)
                    exception = new GraphicException(EntityErrorType.ErrorGraphic, "");
            }
            catch (Exception ex)
            {
                // Any exception while scanning or starting the build clears the view and ends the
                // modeler, and is stored as a ProcessingError instead of being thrown to the
                // caller.
                ClearViewport(false);
                status = ModelerStatus.Completed;
                EndModeler();
                exception = new GraphicException(EntityErrorType.ProcessingError, ex, "");
            }
        }
        /// <summary>
        /// ReadWorkUnit catches its own exceptions and returns normally on abort, so the base
        /// completion handler is reached in every case.
        /// </summary>
        protected override void WorkUnitCompleted()
        {
            // Entities are placed before the base completion handler runs, so it sees the final
            // positions.
            ReadWorkUnit();
            base.WorkUnitCompleted();
        }
        /// <summary>
        /// The empty catch drops any error raised while reading the work unit's exception, so
        /// base.WorkUnitFailed always runs.
        /// </summary>
        protected override void WorkUnitFailed()
        {
            try
            {
                if (WorkUnit != null)
                {
                    // Keeps the work unit's own error when it has one; otherwise the existing
                    // exception stays.
                    if (WorkUnit.Exception != null)
                        exception = WorkUnit.Exception;
                }
            }
            catch
            {
            }
            base.WorkUnitFailed();
        }
        protected override void WorkUnitCancelled()
        {
            // Entities built before the cancel are still placed, then the cancel is reported.
            ReadWorkUnit();
            // Set after ReadWorkUnit, so this overwrites any ProcessingError that ReadWorkUnit
            // recorded during the cancel.
            exception = new GraphicException(EntityErrorType.ModelingCancelled, "");
            base.WorkUnitCancelled();
        }

        protected override void BuildWorkUnit()
        {
            // The work unit gets this viewport as its owner; the WorkUnit property depends on this
            // concrete type.
            workUnit = new AssemblyPreviewWorkUnitSolid3D(this);
        }
        /// <summary>
        /// Builds one matrix per part key and applies it in place with TransformBy to the part
        /// entities, then to each feature group (scribings, holes, millings, leadcuts, toolpaths,
        /// markings, folds, welds). Which groups are handled depends on WorkUnit.Mode. It then
        /// regenerates, signals completion, refreshes the view and updates the partial-view button.
        /// Any exception is stored rather than thrown.
        /// </summary>
        protected override void ReadWorkUnit()
        {
            try
            {
                if (graphics != null)
                {
                    if (graphics.Type == ObjectType.ProjectPreview)
                    {
                        ProjectPreviewObject graph = graphics as ProjectPreviewObject;

                        if (graph.Entities != null && graph.Entities.Count > 0)
                        {
                            if (WorkUnit != null)
                            {
                                //Get Matrix Transformation
                                Dictionary<int, Matrix> dicoTransf = new Dictionary<int, Matrix>();

                                // The dictionary is keyed by the same part key used by the feature
                                // collections. A feature whose key has no part entry gets no
                                // matrix and stays where the work unit built it.
                                if (WorkUnit.Parts != null && WorkUnit.Parts.Count > 0)
                                {
                                    foreach (int key in WorkUnit.Parts.Keys)
                                    {
                                        // The part's own placement within the preview, looked up
                                        // by its key.
                                        Matrix transf = graph.GetPartTransformation(key);

                                        // Guards against a repeated key; the first transformation
                                        // read for a key is kept.
                                        if (!dicoTransf.ContainsKey(key))
                                            dicoTransf.Add(key, transf);
                                        
                                        // When the model is oriented, the assembly placement is
                                        // applied after the part placement: deplacement * transf,
                                        // so the part is first placed then the whole assembly is
                                        // moved.
                                        if (manager.Options.PreviewOptions.AssemblyPreviewModelOriented)
                                        {
                                            Matrix deplacement = graph.GetAssemblyTransformationByItemOrder(key);
                                            
                                            // For example, a part translated by (10,0,0) with an
                                            // assembly rotation of 90° about Z ends at (0,10,0).
                                            // The reversed product would rotate first and then
                                            // translate, putting the part origin at (10,0,0). The
                                            // key is always present here because it was just added
                                            // above.
                                            if(dicoTransf.ContainsKey(key))
                                                dicoTransf[key] = deplacement * dicoTransf[key];
                                        }
                                    }
                                }

                                // In a partial build the first step places only the parts and the
                                // last step places only the features, so each entity is
                                // transformed in exactly one step; Completed does both at once.
                                if (WorkUnit.Mode == ModelingMode.Full || WorkUnit.Mode == ModelingMode.PartialFirstStep)
                                {
                                    // Parts
                                    if (WorkUnit.Parts != null && WorkUnit.Parts.Count > 0)
                                    {
                                        foreach (int item in WorkUnit.Parts.Keys)
                                        {
                                            // Null part entities are skipped; each remaining one
                                            // is moved in place with a Transformation built from
                                            // the matrix's array form.
                                            Eyeshot.Entities.Entity partEnt = WorkUnit.Parts[item];
                                            if (partEnt != null)
                                            {
                                                if (dicoTransf.ContainsKey(item))
                                                    partEnt.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                            }
                                        }
                                    }
                                }                            

                                //Handler before adding items.
                                if (isAborting)
                                {
                                    // An abort between groups resets the modeler and returns,
                                    // skipping Regen, the completion signal and the refresh, so
                                    // the entities already transformed stay moved.
                                    ResetModeler();
                                    return;
                                }

                                // Features are transformed with the same matrix as their part so
                                // they stay attached to it.
                                if (WorkUnit.Mode == ModelingMode.Full || WorkUnit.Mode == ModelingMode.PartialLastStep)
                                {
                                    // Scribing
                                    if (WorkUnit.Scribings != null && WorkUnit.Scribings.Count > 0)
                                    {
                                        // Each key maps to a list of entities; a null list is
                                        // skipped, and every entity in it gets that part's matrix.
                                        foreach (int item in WorkUnit.Scribings.Keys)
                                        {
                                            if (WorkUnit.Scribings[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Scribings[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Hole
                                    if (WorkUnit.Holes != null && WorkUnit.Holes.Count > 0)
                                    {
                                        // Holes, and the millings, leadcuts, toolpaths, markings
                                        // and folds after them, follow the scribing pattern: a
                                        // null list is skipped, the lookup is by part key, and an
                                        // abort check follows each group.
                                        foreach (int item in WorkUnit.Holes.Keys)
                                        {
                                            if (WorkUnit.Holes[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Holes[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Milling
                                    if (WorkUnit.Millings != null && WorkUnit.Millings.Count > 0)
                                    {
                                        // Millings use the part matrix of their key, like the
                                        // other per-part features.
                                        foreach (int item in WorkUnit.Millings.Keys)
                                        {
                                            if (WorkUnit.Millings[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Millings[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Leadcut
                                    if (WorkUnit.Leadcuts != null && WorkUnit.Leadcuts.Count > 0)
                                    {
                                        // Leadcuts follow the same key-based placement.
                                        foreach (int item in WorkUnit.Leadcuts.Keys)
                                        {
                                            if (WorkUnit.Leadcuts[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Leadcuts[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Toolpaths
                                    if (WorkUnit.Toolpaths != null && WorkUnit.Toolpaths.Count > 0)
                                    {
                                        // Toolpaths are placed with their part's matrix so they
                                        // stay on that part.
                                        foreach (int item in WorkUnit.Toolpaths.Keys)
                                        {
                                            if (WorkUnit.Toolpaths[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Toolpaths[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Marking
                                    if (WorkUnit.Markings != null && WorkUnit.Markings.Count > 0)
                                    {
                                        // Markings use the same per-key placement and null-list
                                        // skip.
                                        foreach (int item in WorkUnit.Markings.Keys)
                                        {
                                            if (WorkUnit.Markings[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Markings[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Folding
                                    if (WorkUnit.Folds != null && WorkUnit.Folds.Count > 0)
                                    {
                                        // Folds are the last per-part group; welds after them use
                                        // a single shared matrix.
                                        foreach (int item in WorkUnit.Folds.Keys)
                                        {
                                            if (WorkUnit.Folds[item] != null)
                                            {
                                                foreach (EyeshotEntities.Entity ent in WorkUnit.Folds[item])
                                                {
                                                    if (dicoTransf.ContainsKey(item))
                                                        ent.TransformBy(new EyeshotGeometry.Transformation(dicoTransf[item].ToArray()));
                                                }
                                            }
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }

                                    // Welds
                                    if (WorkUnit.Welds != null && WorkUnit.Welds.Count > 0)
                                    {
                                        // The 4×4 identity leaves welds where they were built when
                                        // the model is not oriented.
                                        Matrix transf = Matrix.Identity(4);

                                        if (manager.Options.PreviewOptions.AssemblyPreviewModelOriented)
                                        {
                                            // All welds share one placement taken from item order
                                            // 0, unlike other features which follow their own part
                                            // key; welds are not keyed by part.
                                            transf = graph.GetAssemblyTransformationByItemOrder(0);
                                        }

                                        // Welds are a flat collection of entities, not grouped by
                                        // part key, and each one gets the same matrix.
                                        foreach (EyeshotEntities.Entity ent in WorkUnit.Welds)
                                        {
                                            ent.TransformBy(new EyeshotGeometry.Transformation(transf.ToArray()));
                                        }
                                    }

                                    //Handler before adding items.
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // Regen is required after TransformBy so the display data matches the moved
                    // geometry before the refresh.
                    base.Entities.Regen();
                    // Reached even when graphics is null or has no entities, so the view is
                    // regenerated, completion is signalled and the view is refreshed with nothing
                    // moved.
                    OnModelerCompleted();
                    RefreshViewport(true);
                    //Handler after Modeling.
                    if (manager.Options.PreviewOptions.AssemblyPreviewUsePartialView)
                    {
                        // When there is no active viewport the button is left as it is. When
                        // partial view is off, this step does not change the button's visibility
                        // at all.
                        if (ActiveViewport != null)
                        {
                            // Every toolbar button named "Preview" is matched; the notification
                            // button added in GetToolbarButtons has a different name and is not
                            // affected.
                            foreach (EyeshotControl.ToolBarButton tool in ActiveViewport.ToolBar.Buttons)
                            {
                                // The partial-view button is shown only when the work unit reports
                                // a partial view, so the user can ask for the rest of the model.
                                if (tool.Name == "Preview")
                                {
                                    tool.Visible = WorkUnit.PartialView;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A throw anywhere above skips the rest of the try block, including Regen,
                // OnModelerCompleted and the refresh, and leaves a ProcessingError wrapping the
                // exception.
                exception = new GraphicException(EntityErrorType.ProcessingError, ex, "");
            }
        }
        #endregion
    }
}
