/*
 * Previews an assembly as a 3D mesh. A project preview object is checked part by part and handed
 * to an assembly preview work unit, which builds the geometry either synchronously or
 * asynchronously. When the unit finishes, ReadWorkUnit takes its parts, Breps and feature
 * entities, moves each into place with a per-part matrix (optionally combined with the assembly
 * matrix) and adds them to the viewport. The stored graphics, the workUnit created by
 * BuildWorkUnit and the isAborting flag are shared by these steps, and the flag is checked between
 * entity groups so an aborted run stops early. The work unit's Mode decides which groups one read
 * adds, which lets a partial view arrive in two steps.
 */
namespace ElnoRa.Graphics.Preview.AssemblyPreview
{
    using ElnoRa.Graphics.WorkUnits;
    using ValvoNia;
    using ValvoNia.Base;
    using ValvoNia.Cad.Geometry.Array;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control;
    using devDept.Eyeshot.Entities;
    using devDept.Graphics;
    using ElnoRa.Graphics.Viewports;



    /// <summary>
    /// Contrôle d'affichage Mesh 3d pour les aperçus assemblage.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class AssemblyPreviewViewportMesh3D : ViewportMesh3D
    {
        #region Properties

        /// <summary>
        /// Get the work unit.
        /// </summary>
        public AssemblyPreviewWorkUnitMesh3D WorkUnit => (AssemblyPreviewWorkUnitMesh3D)workUnit;

        #endregion Properties

        #region Contructors

        /// <summary>
        /// Passes the manager and the name, empty by default, to the base viewport and adds no
        /// setup of its own.
        /// </summary>
        public AssemblyPreviewViewportMesh3D(GraphicManager manager, string name = "") : base(manager, name)
        {

        }

        #endregion Contructors

        #region Methods

        /// <summary>
        /// The base timer setup runs first so the adjustments below override it rather than being
        /// overwritten.
        /// </summary>
        protected override void SetTimer()
        {
            base.SetTimer();

            // The timer is only switched on in asynchronous Eyeshot mode; in synchronous mode the
            // base timer settings are left as they are.
            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
            {
                timer.WaitingTime = 100;
                useTimer = true;
            }
        }

        /// <summary>
        /// Runs the base layer setup first, then makes sure the gray layer named by the resource
        /// string exists before trimming the collection.
        /// </summary>
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            // The Contains check keeps a second call from adding a duplicate layer with the same
            // name.
            if (!Layers.Contains(eu.bst(32120)))
            {
                Layers.Add(eu.bst(32120), Color.Gray);
            }

            // Drops whatever layer sits at index 0 once the gray layer has been ensured, so the
            // lookup and addition above see the base layers intact.
            Layers.RemoveAt(0);
        }


        /// <summary>
        /// Extends the base toolbar with one extra toggle button; when the base returns null, null
        /// is passed back and nothing is added.
        /// </summary>
        protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            List<ToolBarButton> toolBarButtons = base.GetToolbarButtons(vptIndex);

            if (toolBarButtons != null)
            {
                // Insère le bouton d'aperçu complet au début de la liste.
                ToolBarButton button = new (
                    Properties.Resources.Warning_32.ToBitmap(),
                    eu.bst(32067),
                    Traduction.TradWord(eu.bst(32433)),
                    ToolBarButton.styleType.ToggleButton,
                    false,
                    true);
                // Inserting at index 0 shifts every base button one place to the right;
                // ReadWorkUnit later finds buttons by name, so it does not depend on their
                // positions.
                toolBarButtons.Insert(0, button);
            }

            return toolBarButtons;
        }

        #region Special

        /// <summary>
        /// Opérations spéciales mode debug technique
        /// </summary>
        protected internal override void DoSpecial()
        {
        }

        #endregion Special

        /// <summary>
        /// Stores the graphics object without checking its type; type and content checks happen in
        /// UpdateViewport and ReadWorkUnit.
        /// </summary>
        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;

            if (update)
            {
                // With partial view enabled the update is requested as non-full, for example
                // UpdateViewport(false, false), which makes the work unit's GetFullView false;
                // without partial view fullUpdate is true.
                if (manager.Options.PreviewOptions.AssemblyPreviewUsePartialView)
                {
                    UpdateViewport(false, false);
                }
                else
                {
                    UpdateViewport(false, true);
                }
            }
        }

        #region Modeler

        /// <summary>
        /// Restarts the modeler, inspects the preview data and runs the work unit when there is
        /// something to model. It then records a GraphicException describing the first problem
        /// found. A true return from WorkSync or WorkAsync leaves the modeler open; otherwise the
        /// run is marked completed and ended here.
        /// </summary>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                // A run already in progress is aborted before a new one starts, so only one
                // modeling pass is active at a time.
                if (IsModeling)
                {
                    AbortModeler();
                    StartModeler();
                }
                else
                {
                    StartModeler();
                }

                // noData stays true until a non-empty entity list is found; noPart and noError
                // start in their "all fine" states and are only changed by the loop.
                bool noData = true;
                bool noPart = false;
                bool noError = true;

                // Vérifie la validité des données
                if (graphics != null && graphics.Type == ObjectType.ProjectPreview)
                {
                    // The cast is only reached after the type check above, so it matches the
                    // object's declared kind.
                    ProjectPreviewObject prGraphics = (ProjectPreviewObject)graphics;

                    if (prGraphics.Entities != null && prGraphics.Entities.Count > 0)
                    {
                        noData = false;

                        // Every part is visited with no early exit, so the flags describe the
                        // whole list and not just the first faulty part.
                        foreach (PartGraphics partGraphics in prGraphics.Entities)
                        {
                            // In simple mode a part without a mesh counts as missing. For example,
                            // a part with a null Mesh but a profile Brep sets noPart here, while
                            // in complex mode the check below treats it as present.
                            if (partGraphics.Mesh == null && !Param.ComplexPartManagement)
                            {
                                noPart = true;
                            }

                            // Mode complexe.
                            if (Param.ComplexPartManagement)
                            {
                                // In complex part management any missing part sets the flag;
                                // a part is counted as present if it has either a mesh
                                // or a profile Brep.
                                noPart |= partGraphics.Mesh == null && partGraphics.PartProfileBrep == null;
                            }

                            // Any part carrying an error clears noError; that error only affects
                            // the exception chosen at the end and does not stop modeling.
                            if (partGraphics.Error != null)
                            {
                                noError = false;
                            }
                        }
                    }
                }

                // Abort if modeler is aborting.
                if (isAborting)
                {
                    // An abort requested during the checks resets the modeler and leaves before
                    // the work unit runs, without assigning a new exception.
                    ResetModeler();
                    return;
                }

                // Modeling needs both a non-empty entity list and a built work unit; otherwise the
                // viewport is cleared and the run closed in the else branch.
                if (!noData && workUnit != null)
                {
                    // Run work unit.
                    RunModeler();

                    // La mise à jour est toujours complète sans aperçu partiel.
                    if (manager.Options.PreviewOptions.AssemblyPreviewUsePartialView)
                    {
                        // Partial view gives a full view only for a non-forced full update.
                        // fullUpdate true with force false gives true, and force true always gives
                        // false.
                        WorkUnit.GetFullView = fullUpdate && !force;
                    }
                    else
                    {
                        WorkUnit.GetFullView = true;
                    }

                    // The same asynchronous option that enabled the timer in SetTimer picks
                    // between the synchronous and asynchronous work calls.
                    if (!manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                    {
                        // A true result means the work continues and finishing is left to the work
                        // unit's completion path; false means nothing is pending, so the run is
                        // closed immediately.
                        if (workUnit.WorkSync(graphics, force))
                        {
                            // n'exécute pas EndModeler()
                        }
                        else
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                    else
                    {
                        // Same contract as the synchronous branch: only a false result marks the
                        // run completed and ends it here.
                        if (workUnit.WorkAsync(graphics, force))
                        {
                            // n'exécute pas EndModeler()
                        }
                        else
                        {
                            status = ModelerStatus.Completed;
                            EndModeler();
                        }
                    }
                }
                else
                {
                    // Affiche l'erreur.
                    ClearViewport(false);
                    // Status is set to Completed before EndModeler, matching the order used in
                    // every other place the run is closed.
                    status = ModelerStatus.Completed;
                    EndModeler();
                }

                // Mise à jour de l'erreur.
                if (graphics != null && graphics.Type != ObjectType.ProjectPreview)
                {
                    // Errors are chosen in a fixed order: wrong object type, then no data, then a
                    // missing part, then part errors. A null graphics object skips the first test
                    // and is reported as NoData, because noData was never cleared.
                    exception = new GraphicException(EntityErrorType.WrongData, "");
                }

                else if (noData)
                {
                    exception = new GraphicException(EntityErrorType.NoData, "");
                }
                else if (noPart)
                {
                    // noPart is only tested when data exists, so an empty list is reported as
                    // NoData even in complex mode.
                    exception = new GraphicException(EntityErrorType.NoPart, "");
                }
                else if (!noError)
                {
                    // Part errors are recorded with the None error type. When no branch applies,
                    // exception keeps whatever value it held before this call.
                    exception = new GraphicException(EntityErrorType.None, "");
                }
            }
            catch (Exception ex)
            {
                // Any exception in the checks or the work call clears the viewport, closes the run
                // and is wrapped as a ModelingError with the original exception kept inside.
                ClearViewport(false);
                status = ModelerStatus.Completed;
                EndModeler();
                exception = new GraphicException(EntityErrorType.ModelingError, ex, "");
            }
        }

        /// <summary>
        /// Appelée quand le travail asynchrone se termine.
        /// </summary>
        protected override void WorkUnitCompleted()
        {
            // ReadWorkUnit adds the built entities and refreshes the viewport before the base
            // completion logic runs, so anything reacting to it sees the populated view.
            ReadWorkUnit();

            // S'assure que les propriétés sont renseignées avant d'appeler
            // l'évenènement.
            base.WorkUnitCompleted();
        }

        /// <summary>
        /// Copies the work unit's own exception, when it has one, into this viewport before the
        /// base failure logic runs.
        /// </summary>
        protected override void WorkUnitFailed()
        {
            // The empty catch swallows anything thrown while reading the work unit, including a
            // failed cast in the WorkUnit property, so the base failure call is always reached.
            try
            {
                if (WorkUnit != null)
                {
                    if (WorkUnit.Exception != null)
                    {
                        exception = WorkUnit.Exception;
                    }
                }
            }
            catch { }

            // S'assure que les propriétés sont renseignées avant d'appeler
            // l'évenènement.
            base.WorkUnitFailed();
        }

        protected override void WorkUnitCancelled()
        {
            // Whatever the cancelled work unit had already produced is still read and shown before
            // the exception is set.
            ReadWorkUnit();

            // Assigned after ReadWorkUnit, so a ModelingError recorded while reading is replaced
            // by ModelingCancelled.
            exception = new GraphicException(EntityErrorType.ModelingCancelled, "");

            // S'assure que les propriétés sont renseignées avant d'appeler
            // l'évenènement.
            base.WorkUnitCancelled();
        }

        protected override void BuildWorkUnit()
        {
            // The work unit is built with this viewport as its owner, and the WorkUnit property
            // relies on workUnit being of this exact type.
            workUnit = new AssemblyPreviewWorkUnitMesh3D(this);
        }

        /// <summary>
        /// Moves the work unit's results into the viewport. It first builds one transformation per
        /// part id, then adds the groups the current Mode allows, checking for an abort after each
        /// group. On a normal finish it raises the completion event, refreshes the view and updates
        /// the full-view button.
        /// </summary>
        protected override void ReadWorkUnit()
        {
            try
            {
                if (graphics == null)
                {
                    // With no graphics the method leaves without raising completion or refreshing,
                    // unlike the wrong-type case below.
                    return;
                }

                // A graphics object of another type adds nothing, but still reaches the completion
                // event and refresh at the end.
                if (graphics != null && graphics.Type == ObjectType.ProjectPreview)
                {
                    ProjectPreviewObject prGraphics = (ProjectPreviewObject)graphics;

                    // Vérifie la validité des données
                    if (prGraphics.Entities != null && prGraphics.Entities.Count > 0)
                    {
                        if (WorkUnit != null)
                        {
                            // Transformations are keyed by part id and shared by every group
                            // below; an id with no matching part gets no transformation and its
                            // entities are added as built.
                            Dictionary<int, Matrix> partTransformations = new ();

                            // Only ids present in the work unit's Parts get a transformation, so
                            // Breps and features are positioned only when their id is also a part
                            // id.
                            if (WorkUnit.Parts != null && WorkUnit.Parts.Count > 0)
                            {
                                foreach (int partId in WorkUnit.Parts.Keys)
                                {
                                    // Obtient la transformation de la pièce.
                                    Matrix transform = prGraphics.GetPartTransformation(partId);

                                    // Enregistre la transformation de la pièce.
                                    if (!partTransformations.ContainsKey(partId))
                                    {
                                        // Because dictionary keys are unique, each id gets exactly
                                        // one entry before any assembly matrix is combined with
                                        // it.
                                        partTransformations.Add(partId, transform);
                                    }

                                    // Transformation des entités par rapport à
                                    // l'assemblage ?
                                    if (manager.Options.PreviewOptions.AssemblyPreviewModelOriented)
                                    {
                                        // In model-oriented mode the assembly matrix is looked up
                                        // with the part id as the item order argument.
                                        Matrix assemblyTransform = prGraphics.GetAssemblyTransformationByItemOrder(partId);

                                        if (partTransformations.ContainsKey(partId))
                                        {
                                            // The assembly matrix is multiplied on the left. With
                                            // part matrix P and assembly matrix A the stored value
                                            // becomes A * P, so the order of the operands must not
                                            // be swapped.
                                            partTransformations[partId] = assemblyTransform * partTransformations[partId];
                                        }
                                    }
                                }
                            }

                            // The first partial step adds parts and Breps; Mode 0 also enters here
                            // and later runs the second block, so it adds every group in one call.
                            if (WorkUnit.Mode == 0 || WorkUnit.Mode == ModelingMode.PartialFirstStep)
                            {
                                // Pièces.
                                if (WorkUnit.Parts != null && WorkUnit.Parts.Count > 0)
                                {
                                    foreach (int partId in WorkUnit.Parts.Keys)
                                    {
                                        Entity entity = WorkUnit.Parts[partId];

                                        // Null part entries are skipped, so an id can have a
                                        // transformation while nothing is drawn for it.
                                        if (entity != null)
                                        {
                                            // Applique la transformation
                                            if (partTransformations.ContainsKey(partId))
                                            {
                                                // The matrix is flattened with ToArray to build an
                                                // Eyeshot Transformation, and TransformBy changes
                                                // the entity itself before it is added.
                                                entity.TransformBy(new devDept.Geometry.Transformation(
                                                    partTransformations[partId].ToArray()));
                                            }

                                            // Every group is added to the same layer, named by one
                                            // resource string, so all preview geometry shares one
                                            // layer's settings.
                                            Entities.Add(entity, eu.bst(32418));
                                        }
                                    }
                                }

                                // Abort checks between groups stop after the current group;
                                // entities already added stay in the viewport until ResetModeler
                                // deals with them.
                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Breps.
                                if (WorkUnit.Breps != null && WorkUnit.Breps.Count > 0)
                                {
                                    // Brep ids are matched against the part transformation keys,
                                    // so a Brep lines up with its part only when both share the
                                    // same id.
                                    foreach (int brepId in WorkUnit.Breps.Keys)
                                    {
                                        if (WorkUnit.Breps[brepId] != null)
                                        {
                                            Brep brep = WorkUnit.Breps[brepId];

                                            // Applique la transformation
                                            if (partTransformations.ContainsKey(brepId))
                                            {
                                                brep.TransformBy(new devDept.Geometry.Transformation(
                                                    partTransformations[brepId].ToArray()));
                                            }

                                            Entities.Add(brep, eu.bst(32418));
                                        }
                                    }
                                }
                            }

                            if (isAborting)
                            {
                                ResetModeler();
                                return;
                            }

                            // The last partial step adds the feature groups and welds; Mode 0
                            // reaches this block as well as the first one.
                            if (WorkUnit.Mode == 0 || WorkUnit.Mode == ModelingMode.PartialLastStep)
                            {
                                // Scribings
                                if (WorkUnit.Scribings != null && WorkUnit.Scribings.Count > 0)
                                {
                                    // Each id maps to a list of entities, and every entity in that
                                    // list receives the same part transformation.
                                    foreach (int id in WorkUnit.Scribings.Keys)
                                    {
                                        if (WorkUnit.Scribings[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Scribings[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Holes
                                if (WorkUnit.Holes != null && WorkUnit.Holes.Count > 0)
                                {
                                    foreach (int id in WorkUnit.Holes.Keys)
                                    {
                                        if (WorkUnit.Holes[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Holes[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                // Holes alone are regenerated with the Eyeshot
                                                // tolerance, after they have been transformed and
                                                // before they are added, so their display data
                                                // matches the moved geometry.
                                                entity.Regen(Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Millings
                                if (WorkUnit.Millings != null && WorkUnit.Millings.Count > 0)
                                {
                                    // Millings follow the same per-id pattern as scribings:
                                    // transform when the id is a part key, then add.
                                    foreach (int id in WorkUnit.Millings.Keys)
                                    {
                                        if (WorkUnit.Millings[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Millings[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Lead cuts.
                                if (WorkUnit.Leadcuts != null && WorkUnit.Leadcuts.Count > 0)
                                {
                                    // Lead cuts are handled the same way, keyed by part id with a
                                    // transformation only when that id exists among the parts.
                                    foreach (int id in WorkUnit.Leadcuts.Keys)
                                    {
                                        if (WorkUnit.Leadcuts[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Leadcuts[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Toolpaths
                                if (WorkUnit.Toolpaths != null && WorkUnit.Toolpaths.Count > 0)
                                {
                                    // Toolpaths also use the per-id lists and the shared layer.
                                    foreach (int id in WorkUnit.Toolpaths.Keys)
                                    {
                                        if (WorkUnit.Toolpaths[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Toolpaths[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Markings
                                if (WorkUnit.Markings != null && WorkUnit.Markings.Count > 0)
                                {
                                    // Markings also follow the per-id pattern, with no
                                    // regeneration step.
                                    foreach (int id in WorkUnit.Markings.Keys)
                                    {
                                        if (WorkUnit.Markings[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Markings[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Folds
                                if (WorkUnit.Folds != null && WorkUnit.Folds.Count > 0)
                                {
                                    // Folds are the last per-id group before the welds, which are
                                    // positioned differently.
                                    foreach (int id in WorkUnit.Folds.Keys)
                                    {
                                        if (WorkUnit.Folds[id] != null)
                                        {
                                            foreach (Entity entity in WorkUnit.Folds[id])
                                            {
                                                // Applique la transformation
                                                if (partTransformations.ContainsKey(id))
                                                {
                                                    entity.TransformBy(new devDept.Geometry.Transformation(
                                                        partTransformations[id].ToArray()));
                                                }

                                                Entities.Add(entity, eu.bst(32418));
                                            }
                                        }
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }

                                // Welds
                                if (WorkUnit.Welds != null && WorkUnit.Welds.Count > 0)
                                {
                                    // cible la première pièce.
                                    Matrix transform = Matrix.Identity(4);

                                    // Transformation des entités par rapport à
                                    // l'assemblage ?
                                    if (manager.Options.PreviewOptions.AssemblyPreviewModelOriented)
                                    {
                                        // Welds are a flat list with no part id, so they all take
                                        // the assembly matrix for item order 0. Without model
                                        // orientation they keep the identity matrix and stay where
                                        // they were built.
                                        transform = prGraphics.GetAssemblyTransformationByItemOrder(0);
                                    }

                                    foreach (Entity entity in WorkUnit.Welds)
                                    {
                                        // Applique la transformation
                                        entity.TransformBy(new devDept.Geometry.Transformation(transform.ToArray()));
                                        // Each weld is transformed in place and added to the
                                        // shared preview layer.
                                        Entities.Add(entity, eu.bst(32418));
                                    }
                                }

                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }
                            }
                        }
                    }
                }

                // Only reached when no abort check returned early: the completion event is raised
                // before the refresh, and both run even if no entities were added.
                OnModelerCompleted();
                RefreshViewport(true);

                // Actualise le bouton d'affichage complet.
                if (manager.Options.PreviewOptions.AssemblyPreviewUsePartialView)
                {
                    // The button update needs an active viewport; without one the button is left
                    // as it was.
                    if (ActiveViewport != null)
                    {
                        foreach (ToolBarButton button in ActiveViewport.ToolBar.Buttons)
                        {
                            if (button.Name == eu.bst(32425))
                            {
                                // The button matching the resource name is shown only while the
                                // work unit reports a partial view, and hidden once the full view
                                // has been built.
                                button.Visible = WorkUnit.PartialView;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading is wrapped as a ModelingError. The completion event,
                // refresh and button update are skipped if the throw came before them.
                exception = new GraphicException(EntityErrorType.ModelingError, ex, "");
            }
        }

        #endregion Modeler
        #endregion Methods
    }
}
