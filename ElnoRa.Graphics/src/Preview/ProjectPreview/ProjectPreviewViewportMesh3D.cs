/*
 * Shows a 3D preview of a project assembly. UpdateViewport checks the preview graphics object and
 * starts the modeler, then passes the object to a work unit that runs asynchronously or
 * synchronously depending on an option. When the work unit completes or is cancelled, ReadWorkUnit
 * turns its per-part results into one Eyeshot Block per part id. It then adds one BlockReference
 * per assembly item, placed by the combined assembly and part transforms. Errors go into the
 * shared exception field instead of being thrown. The isAborting flag is polled between steps, and
 * when it is set, ResetModeler is called and processing stops.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace ElnoRa.Graphics.Preview.ProjectPreview
{
    #region <<<<<<<<<<<<<<<<<<<< CLASS : PPViewportMesh3D >>>>>>>>>>>>>>>>>>>>
    /// <summary>
    /// Viewport for project previews; the inherited workUnit field is filled by BuildWorkUnit with
    /// a ProjectPreviewWorkunitMesh3D, which the WorkUnit property depends on.
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class ProjectPreviewViewportMesh3D : ViewportMesh3D
    {
        #region >>>>>>>>>> PROPRIETES <<<<<<<<<<
        /// <summary>
        /// Typed view of the inherited workUnit; a null workUnit gives null, while a work unit of
        /// another type makes the cast throw.
        /// </summary>
        public ProjectPreviewWorkunitMesh3D WorkUnit { get { return (ProjectPreviewWorkunitMesh3D)workUnit; } }
        #endregion

        #region >>>>>>>>>> CONSTRUCTEUR <<<<<<<<<<
        public ProjectPreviewViewportMesh3D(GraphicManager manager, string name = "") : base(manager, name)
        {
        }
        #endregion

        #region >>>>>>>>>> METHODES <<<<<<<<<<
        /// <summary>
        /// After the base timer setup, asynchronous mode turns the timer on with a waiting time of
        /// 100; in synchronous mode the base settings are left as they are.
        /// </summary>
        protected override void SetTimer()
        {
            base.SetTimer();
            if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
            {
                timer.WaitingTime = 100;
                useTimer = true;
            }
        }

        /// <summary>
        /// The mechanical filter layer is added in gray only if it is missing, and only then is
        /// index 0 removed, so whichever layer sits first after that step is dropped.
        /// </summary>
        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();
            if (!Layers.Contains(Fnc.KEY_MECANO_FILTER)) Layers.Add(Fnc.KEY_MECANO_FILTER, Color.Gray);
            Layers.RemoveAt(0);
        }

        /// <summary>
        /// Only stores the object; pass update as false to set the graphics without triggering a
        /// non-forced UpdateViewport.
        /// </summary>
        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;
            if (update) UpdateViewport(false);
        }

        /// <summary>
        /// Checks the stored graphics, then either hands them to the work unit or clears the
        /// viewport, and finally records at most one validation error in exception; nothing is
        /// thrown to the caller.
        /// </summary>
        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            ProjectPreviewObject graph;  // LECTURE DE L'OBJET GRAPHIQUE
            bool valid, parts, errors, started;

            try
            {
                // SI LE MODELEUR EST ACTIF.
                if (IsModeling) AbortModeler();
                // Any modeling still running is aborted first, so a new run never overlaps a
                // previous one.
                StartModeler();

                // TESTE LA VALIDITE DE L'OBJET GRAPHIQUE
                valid = false;
                // parts and errors can only change one way during the scan: parts from true to
                // false, errors from false to true.
                parts = true;
                errors = false;
                // A null object, or one of another type, leaves valid false, which leads to the
                // clearing branch below.
                if (graphics != null && graphics.Type == ObjectType.ProjectPreview)
                {
                    graph = (ProjectPreviewObject)graphics;
                    if (graph.Entities != null && graph.Entities.Count > 0)
                    {
                        valid = true;
                        // Each element is cast to PartGraphics; an element of another type throws
                        // and ends up in the Create error below.
                        foreach (PartGraphics item in graph.Entities)
                        {
                            // Worked case: Mesh null with PartProfileBrep set fails the parts test
                            // when ComplexPartManagement is off but passes when it is on; Mesh and
                            // brep both null fail it either way.
                            if (item.Mesh == null && !Param.ComplexPartManagement) parts = false;
                            if (Param.ComplexPartManagement && item.Mesh == null && item.PartProfileBrep == null)
                                parts = false;
                            // The loop keeps going after an error, so every entity is checked for
                            // both flags.
                            if (item.Error != null) errors = true;
                        }
                    }
                }

                // NE CONTINUE SI LA VIEWPORT N'EST PLUS ACTIVEE.
                if (isAborting) { ResetModeler(); return; }

                // The modeler runs only when there is something to draw and a work unit exists to
                // compute it.
                if (valid && workUnit != null)
                {
                    // LANCE LE MODELEUR.
                    RunModeler();

                    // LANCE LE POST TRAITEMENT.
                    if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                    {
                        started = workUnit.WorkAsync(graphics, force);
                    }
                    else
                    {
                        started = workUnit.WorkSync(graphics, force);
                    }
                    // A work unit that did not start raises no completion callback, so the modeler
                    // is finished here instead of being left waiting.
                    if (!started)
                    {
                        status = ModelerStatus.Completed;
                        EndModeler();
                    }
                }
                else
                {
                    // RAZ VIEWPORT
                    ClearViewport(false);
                    // With nothing valid to draw, the viewport is emptied and the run is marked
                    // complete at once.
                    status = ModelerStatus.Completed;
                    EndModeler();
                }

                if (graphics != null && graphics.Type != ObjectType.ProjectPreview) exception = new GraphicException(EntityErrorType.Type, "");
                // Precedence is Missing, then Parts, then ErrorsOutProcess; when every check
                // passes, exception is not touched here.
                if (!valid) exception = new GraphicException(EntityErrorType.Missing, "");
                else if (!parts) exception = new GraphicException(EntityErrorType.Parts, "");
                else if (errors) exception = new GraphicException(EntityErrorType.ErrorsOutProcess, "");
            }
            catch (Exception e)
            {
                // Any failure is recorded with its cause, and the viewport is cleared and
                // completed so it never stays in a running state.
                exception = new GraphicException(EntityErrorType.Create, e, "");
                ClearViewport(false);
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }

        protected override void WorkUnitCompleted()
        {
            // The results are copied into the viewport before the base completion handling runs.
            ReadWorkUnit();
            base.WorkUnitCompleted();
        }

        protected override void WorkUnitFailed()
        {
            try
            {
                // The work unit's own error is kept when it has one; the empty catch makes sure a
                // failure while reading it never prevents base.WorkUnitFailed from running.
                if (WorkUnit != null && WorkUnit.Exception != null) exception = WorkUnit.Exception;
            }
            catch { }
            base.WorkUnitFailed();
        }

        protected override void WorkUnitCancelled()
        {
            // Partial results are still shown; ComputeFailed is set afterwards, so it replaces any
            // Create error that ReadWorkUnit recorded.
            ReadWorkUnit();
            exception = new GraphicException(EntityErrorType.ComputeFailed, "");
            base.WorkUnitCancelled();
        }

        protected override void BuildWorkUnit()
        {
            // The work unit is bound to this viewport, which matches the cast done by the WorkUnit
            // property.
            workUnit = new ProjectPreviewWorkunitMesh3D(this);
        }

        /// <summary>
        /// Builds the scene from the work unit's results: each part id gets one shared Block
        /// holding its geometry and features, and each assembly item gets a BlockReference to that
        /// block, placed and optionally colored. OnModelerCompleted and the refresh run only for
        /// non-null graphics that reach the end without an abort or an exception.
        /// </summary>
        protected override void ReadWorkUnit()
        {
            ProjectPreviewObject graph;  // LECTURE DE L'OBJET GRAPHIQUE

            // Declared outside the loop because it is reused for every assembly item.
            int id = 0;
            try
            {
                if (graphics != null)
                {
                    // Lecture des datas du workunit.
                    if (graphics.Type == ObjectType.ProjectPreview)
                    {
                        graph = (ProjectPreviewObject)graphics;
                        if (graph.Entities != null && graph.Entities.Count > 0 && WorkUnit != null)
                        {
                            // Lecture des objets dessinés.
                            if ((WorkUnit.Parts != null && WorkUnit.Parts.Count > 0) ||
                                (WorkUnit.Breps != null && WorkUnit.Breps.Count > 0))
                            {
                                // Block de développées à utiliser par les pièces en copier.
                                List<Int32> blocks = new List<int>();

                                // Boucle des objets à dessiner.
                                foreach (int uid in graph.AssemblyItems.Keys)
                                {
                                    // Récupère l'identifiant unique de la géométrie à dessiner.
                                    id = ((AssemblyItem)graph.AssemblyItems[uid]).PartId;
                                    // Items with a negative PartId have no geometry and are
                                    // skipped.
                                    if (id <= -1) continue;

                                    // Tests si les objéts à dessiner existent.
                                    if ((WorkUnit.Parts == null || WorkUnit.Parts.ContainsKey(id) == false) &&
                                        (WorkUnit.Breps == null || WorkUnit.Breps.ContainsKey(id) == false))
                                        continue;

                                    // Ajoute l'objet dans la viewport ... n'ajoute pas deux fois.
                                    if (blocks.Contains(id) == false)
                                    {
                                        // The block is named by the id string; the BlockReference
                                        // and the Blocks lookup below use the same string to find
                                        // it.
                                        Block block = new Block(id.ToString());

                                        // Ajoute la pièce dans le bloc.
                                        if (WorkUnit.Parts != null &&
                                            WorkUnit.Parts.ContainsKey(id) &&
                                            WorkUnit.Parts[id] != null)
                                        {
                                            // A part wins over a brep with the same id; scribings,
                                            // holes, millings, leadcuts, toolpaths, markings and
                                            // folds are attached only with a part.
                                            block.Entities.Add(WorkUnit.Parts[id]);

                                            // Ajoute les scribages dans le bloc de la pièce.
                                            if (WorkUnit.Scribings != null &&
                                                WorkUnit.Scribings.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Scribings[id]);
                                            // Abort is checked after each feature group, so a stop
                                            // request takes effect without finishing the whole
                                            // block.
                                            if (isAborting) { ResetModeler(); return; }

                                            // Ajoute les perforages dans le bloc de la pièce.
                                            if (WorkUnit.Holes != null &&
                                                WorkUnit.Holes.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Holes[id]);
                                            if (isAborting) { ResetModeler(); return; }

                                            // Ajoute les fraisages dans le bloc de la pièce.
                                            if (WorkUnit.Millings != null &&
                                                WorkUnit.Millings.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Millings[id]);
                                            if (isAborting) { ResetModeler(); return; }

                                            // Ajoute les découpes des cordons dans le bloc de la pièce.
                                            if (WorkUnit.Leadcuts != null &&
                                                WorkUnit.Leadcuts.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Leadcuts[id]);
                                            if (isAborting) { ResetModeler(); return; }

                                            // Ajoute les chemins outils dans le bloc de la pièce.
                                            if (WorkUnit.Toolpaths != null &&
                                                WorkUnit.Toolpaths.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Toolpaths[id]);
                                            if (isAborting) { ResetModeler(); return; }

                                            // Ajoute les trace dans le bloc de la pièce.
                                            if (WorkUnit.Markings != null &&
                                                WorkUnit.Markings.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Markings[id]);
                                            if (isAborting) { ResetModeler(); return; }

                                            // Ajoute les pliages dans le bloc de la pièce.
                                            if (WorkUnit.Folds != null &&
                                                WorkUnit.Folds.ContainsKey(id))
                                                block.Entities.AddRange(WorkUnit.Folds[id]);
                                            if (isAborting) { ResetModeler(); return; }
                                        }

                                        // Ajoute le brep dans le bloc.
                                        else if (WorkUnit.Breps != null &&
                                            WorkUnit.Breps.ContainsKey(id) &&
                                            WorkUnit.Breps[id] != null)
                                        {
                                            // A brep alone is used only when no non-null part
                                            // exists for this id, and it gets no feature entities.
                                            block.Entities.Add(WorkUnit.Breps[id]);
                                        }

                                        // Les volumes prennent la couleur de leur référence.
                                        if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors)
                                        {
                                            foreach (var entity in block.Entities)
                                            {
                                                // Only volume entities switch to byParent, so they
                                                // take the reference's color while features keep
                                                // their own.
                                                if (!(entity is Mesh || entity is Solid || entity is Brep)) continue;
                                                entity.ColorMethod = colorMethodType.byParent;
                                            }
                                        }

                                        // Ajoute le block à la liste.
                                        Blocks.Add(block);
                                        // Recording the id means several assembly items that share
                                        // a part reuse one block instead of adding duplicates.
                                        blocks.Add(id);
                                    }

                                    // éVITE L'AJOUT DU BLOCK PLUSIEUR FOIS.
                                    if (blocks.Contains(id))
                                    {
                                        // Lecture de la matrice de transformation.
                                        Matrix matrix = graph.GetAssemblyTransformationByItemOrder(uid) * graph.GetPartTransformation(uid);
                                        // A BlockReference is created only when a transform
                                        // exists; it is the assembly-order transform multiplied by
                                        // the part transform.
                                        if (matrix != null)
                                        {
                                            // Création de l'élément de représentation dans la viewport.
                                            BlockReference blockReference = new BlockReference(id.ToString());
                                            // The assembly item is attached as EntityData, and the
                                            // reference is made selectable so a picked reference
                                            // can be traced back to its item.
                                            blockReference.EntityData = graph.AssemblyItems[uid];
                                            blockReference.Selectable = true;
                                            blockReference.TransformBy(new Transformation(matrix.ToArray()));

                                            // Applique les couleurs personalisées.
                                            if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateCustomColors)
                                            {
                                                Dictionary<string, Tuple<bool, string, int>> customColors = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.CustomColors;
                                                if (customColors != null && customColors.Count > 0)
                                                {
                                                    // Custom colors are keyed by FeedbackOrder as a
                                                    // string, and Item1 acts as the on switch; Item2 and
                                                    // Item3 are not read here.
                                                    if (customColors.ContainsKey(graph.AssemblyItems[uid].FeedbackOrder.ToString()) &&
                                                        customColors[graph.AssemblyItems[uid].FeedbackOrder.ToString()].Item1)
                                                    {
                                                        blockReference.ColorMethod = colorMethodType.byEntity;
                                                        // FeedbackColor is an ARGB integer; for order 1 the
                                                        // alpha is then reduced to 127, which makes the
                                                        // reference about half transparent.
                                                        blockReference.Color = Color.FromArgb(graph.AssemblyItems[uid].FeedbackColor);
                                                        if (graph.AssemblyItems[uid].FeedbackOrder == 1) blockReference.Color = Color.FromArgb(127, blockReference.Color);

                                                        // Recherche le block d'origine.
                                                        Block block = Blocks[id.ToString()];
                                                        if (block != null)
                                                        {
                                                            foreach (var entity in block.Entities)
                                                            {
                                                                if (entity is Brep == false) continue;
                                                                Brep.Face[] faces = ((Brep)entity).Faces;
                                                                for (int count = 0; count < faces.Length; count++)
                                                                {
                                                                    // Faces of the shared block's breps are recolored,
                                                                    // so every reference to this block shows the face
                                                                    // color set by the last matching item.
                                                                    faces[count].Color = Color.FromArgb(127, blockReference.Color);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // References that got no custom color, because of an
                                                // empty dictionary, a missing key or a switch set to
                                                // false, are drawn byEntity with alpha 64 on their
                                                // current color.
                                                if (blockReference.ColorMethod != colorMethodType.byEntity)
                                                {
                                                    blockReference.Color = Color.FromArgb(64, blockReference.Color);
                                                    blockReference.ColorMethod = colorMethodType.byEntity;
                                                }
                                            }

                                            // Ajoute l'élément de représentation dans la viewport.
                                            Entities.Add(blockReference);
                                        }
                                    }
                                    // Abort is checked once per assembly item as well.
                                    if (isAborting) { ResetModeler(); return; }
                                }
                            }

                            // Met à jour la légende des couleurs personnalisées.
                            if (WorkUnit.CustomColors != null && WorkUnit.CustomColors.Count > 0)
                            {
                                // The legend is rebuilt only when the work unit provides custom
                                // colors; otherwise the previous legend items stay.
                                legend.Items = new List<GraphicLegendItem>();
                                foreach (GraphicLegendItem item in WorkUnit.CustomColors)
                                {
                                    legend.Items.Add(item);
                                }
                            }
                        }
                    }
                    // This is reached for any non-null graphics, even when nothing was drawn, so
                    // listeners always learn that the run ended.
                    OnModelerCompleted();
                    RefreshViewport(true);
                }
            }
            catch (Exception e)
            {
                // Errors are only recorded, not rethrown; in that case OnModelerCompleted and the
                // refresh are skipped.
                exception = new GraphicException(EntityErrorType.Create, e, "");
            }
        }
        #endregion
    }
    #endregion
}
