/*
 * Builds a shaded 3D preview of a bench layout from a bench graphics object and draws dimension
 * labels over it. UpdateViewport checks the object and hands it to a BenchPreviewWorkUnitSolid3D,
 * either synchronously or asynchronously depending on the viewport options. When the work unit
 * completes or is cancelled, ReadWorkUnit takes its Rolls, Parts and Bench dictionaries and moves
 * each entity by the matrix the bench returns for its key. It adds the parts and the hidden bench
 * to the scene and then places conveyor and bar blocks relative to the rolls. ReadWorkUnit fills
 * the fields benchMaxX, benchMaxY, allConvoyorFoot and result, which the block placement and
 * DrawOverlay then read, so the labels follow the last read that got that far. Abort checks
 * between the stages reset the modeler and leave early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Block = devDept.Eyeshot.Block;
using Point = devDept.Eyeshot.Entities.Point;
using Math = System.Math;

namespace ElnoRa.Graphics.Supervisor.SupervisorPartDrafter
{
    /// <summary>
    /// A Solid3D viewport whose work unit BuildWorkUnit creates as a BenchPreviewWorkUnitSolid3D.
    /// DesignTimeVisible(false) keeps it from being offered as a component in the forms designer.
    /// </summary>
    [DesignTimeVisible(false)]
    public class BenchDrafterViewport3D : ViewportEyeshot3D
    {
        #region Var

        /// <summary>
        /// Rounded BoxMax.X of the bench entity, set in ReadWorkUnit. It is the right-hand limit
        /// for bars after the last conveyor. It stays 0 until a bench entity has been read, so that
        /// last bar loop then places nothing.
        /// </summary>
        private double benchMaxX;
        /// <summary>
        /// Rounded BoxMax.Y of the bench entity. It sets the Y positions of end, foot, part and bar
        /// blocks. While it is 0, no foot block is placed (3867 &lt; 0 fails) and the part-block
        /// loop runs zero passes.
        /// </summary>
        private double benchMaxY;
        
        /// <summary>
        /// Casts the base workUnit field. A null workUnit gives null, and BuildWorkUnit is what
        /// gives it this type.
        /// </summary>
        public BenchPreviewWorkUnitSolid3D WorkUnit => (BenchPreviewWorkUnitSolid3D)workUnit;

        /// <summary>
        /// Margin in model units. ReadWorkUnit adds two invisible points this far outside the bench
        /// box. DrawOverlay subtracts it from Entities.BoxMax to get back the bench's far edges,
        /// which holds while those points are the outermost entities.
        /// </summary>
        private int offset = 1000;

        /// <summary>
        /// Roll entities after their transformation, in dictionary enumeration order. Each one
        /// anchors a column of conveyor blocks and an overlay label at BoxMax.X - 75. Bar placement
        /// pairs each item with the next one in this order.
        /// </summary>
        private List<Entity> allConvoyorFoot = new List<Entity>();
        /// <summary>
        /// Part entities after their transformation. DrawOverlay labels each one at its BoxMax.Y.
        /// </summary>
        private List<Entity> result = new List<Entity>();

        #endregion

        public BenchDrafterViewport3D(GraphicManager manager, string name = "") : base(manager, name)
        {
            // The type is set before the base machinery uses it, so this viewport is treated as
            // solid 3D from construction on.
            type = ViewportType.Solid3D;
        }

        protected override void SetLayersSettings()
        {
            // Adds the Barre and Convoyeur layers in gray only when they are missing, so repeated
            // calls add no duplicates.
            base.SetLayersSettings();
            if (!Layers.Contains("Barre"))
                Layers.Add("Barre", Color.Gray);
            
            if (!Layers.Contains("Convoyeur"))
                Layers.Add("Convoyeur", Color.Gray);
            
            // With more than one layer, and a layer "0" present but not first, the entry at index
            // 0 is removed. For example, in [A, "0", Barre] it is A that goes, and "0" becomes
            // first.
            if (Layers.Count > 1)
                if (Layers.Contains("0"))
                    if (Layers.IndexOf(Layers["0"]) != 0)
                        Layers.RemoveAt(0);
        }

        public override void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
            try
            {
                // A run already in progress is aborted, and force is raised so that the new run
                // passes force=true to the work unit.
                if (IsModeling)
                {
                    AbortModeler();
                    force = true;
                }
                StartModeler();
                // These flags only pick which exception is recorded at the end. Modeling still
                // goes ahead when meshes are missing or parts carry errors.
                bool haveEntities = false, missingMesh = false, haveError = false;

                if (graphics != null)
                    if (graphics.Type == ObjectType.Bench)
                    {
                        var bench = (BenchObject)graphics;
                        // A non-null but empty Entities list still sets haveEntities, so it goes
                        // to the work unit rather than to the clear-viewport branch.
                        if (bench.Entities != null)
                        {
                            haveEntities = true;
                            foreach (var graphicsData in bench.Entities)
                            {
                                // Hard cast: an entry that is not PartGraphics throws. The catch
                                // below then records IncorrectEntityBox and clears the viewport.
                                var part = (PartGraphics)graphicsData;
                                if (part.Mesh == null) missingMesh = true;
                                if (part.Error != null) haveError = true;
                            }
                        }
                    }
                // An abort raised during the scan resets the modeler before any work unit is
                // started.
                if (isAborting)
                {
                    ResetModeler();
                    return;
                }
                // With nothing to model, the viewport is emptied and the run closed here at once,
                // marked Completed.
                if (!haveEntities)
                {
                    ClearViewport(false);
                    status = ModelerStatus.Completed;
                    EndModeler();
                }
                else
                {
                    if (workUnit != null)
                    {
                        RunModeler();
                        // The options pick WorkAsync or WorkSync. A false return closes the run
                        // here as Completed. A true return leaves the modeler running after this
                        // method returns.
                        if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
                        {
                            if (!workUnit.WorkAsync(graphics, force))
                            {
                                status = ModelerStatus.Completed;
                                EndModeler();
                            }
                        }
                        else
                        {
                            if (!workUnit.WorkSync(graphics, force))
                            {
                                status = ModelerStatus.Completed;
                                EndModeler();
                            }
                        }
                    }
                    else
                    {
                        // No work unit exists, so the run is closed with an empty viewport, as in
                        // the no-entities case.
                        ClearViewport(false);
                        status = ModelerStatus.Completed;
                        EndModeler();
                    }
                }
                // Only the first matching condition is recorded, in this order: wrong object type,
                // no entities, a missing mesh, a part error. A null graphics object records
                // nothing here. This is set after the work unit has already been started.
                if (graphics != null && graphics.Type != ObjectType.Bench)
                    exception = new GraphicException(EntityErrorType.ExpectObjectTypeBench);
                else if (!haveEntities)
                    exception = new GraphicException(EntityErrorType.ExpectObjectEntities);
                else if (missingMesh)
                    exception = new GraphicException(EntityErrorType.ExpectEntityMesh);
                else if (haveError)
                    exception = new GraphicException(EntityErrorType.ExpectEntityNoError);
            }
            catch (Exception e)
            {
                // Any failure above, including a bad cast, records IncorrectEntityBox with the
                // cause attached, empties the viewport and closes the run.
                exception = new GraphicException(EntityErrorType.IncorrectEntityBox, e);
                ClearViewport(false);
                status = ModelerStatus.Completed;
                EndModeler();
            }
        }

        protected override void WorkUnitCompleted()
        {
            // The results are put into the scene before the base completion handling runs.
            ReadWorkUnit();
            base.WorkUnitCompleted();
        }

        protected override void WorkUnitFailed()
        {
            try
            {
                // The work unit's own exception replaces the viewport's, when there is one. A
                // failure while reading it is swallowed so that base.WorkUnitFailed still runs.
                if (WorkUnit != null && WorkUnit.Exception != null) exception = WorkUnit.Exception;
            }
            catch
            {
                // ignored
            }
            base.WorkUnitFailed();
        }

        protected override void WorkUnitCancelled()
        {
            // A cancel caused by an abort ends the modeler without reading anything or recording
            // an error.
            if (isAborting)
            {
                EndModeler();
                return;
            }
            // Any other cancel is recorded as ModelingCancelled, but the work unit is still read,
            // so whatever it holds is added to the scene.
            exception = new GraphicException(EntityErrorType.ModelingCancelled);
            ReadWorkUnit();
            base.WorkUnitCancelled();
        }

        public override void SetGraphics(GraphicsObject graphics, bool update = true)
        {
            this.graphics = graphics;
            // The full update is requested only when the content type is Data.
            if (update) UpdateViewport(false, graphics.ContentType == GraphicContentType.Data);
        }
        protected override void BuildWorkUnit()
        {
            workUnit = new BenchPreviewWorkUnitSolid3D(this);
        }
        /// <summary>
        /// Each entity is moved in place by its matrix before it is added or kept. Exceptions are
        /// stored as IncorrectEntityBox. This method does not close the run; the callers go on to
        /// the base completion or cancel handlers afterwards.
        /// </summary>
        protected override void ReadWorkUnit()
        {
            try
            {
                if (graphics != null)
                {
                    if (graphics.Type == ObjectType.Bench)
                    {
                        var bench = (BenchObject)graphics;
                        if (bench.Entities != null && bench.Entities.Count > 0)
                        {
                            if (WorkUnit != null)
                            {
                                // First pass: one roll matrix per key whose entity list is not
                                // null, taken from bench.GetRollTransformation.
                                var allRollTransformations = new Dictionary<int, Matrix>();
                                if (WorkUnit.Rolls != null && WorkUnit.Rolls.Count > 0)
                                {
                                    foreach (var key in WorkUnit.Rolls.Keys)
                                    {
                                        if (WorkUnit.Rolls[key] != null)
                                        {
                                            var matrix = bench.GetRollTransformation(key);
                                            if (!allRollTransformations.ContainsKey(key))
                                                allRollTransformations.Add(key, matrix);
                                        }
                                    }
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }
                                }
                                // The list is replaced on each read, so rolls from an earlier read
                                // no longer drive block placement or overlay labels.
                                allConvoyorFoot = new List<Entity>();
                                if (WorkUnit.Rolls != null && WorkUnit.Rolls.Count > 0)
                                {
                                    foreach (var key in WorkUnit.Rolls.Keys)
                                    {
                                        if (WorkUnit.Rolls[key] != null)
                                        {
                                            foreach (var entity in WorkUnit.Rolls[key])
                                            {
                                                if (entity != null)
                                                {
                                                    if (allRollTransformations.ContainsKey(key))
                                                        entity.TransformBy(new Transformation(allRollTransformations[key].ToArray()));
                                                    allConvoyorFoot.Add(entity);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The same two-pass scheme as for rolls: collect part matrices by
                                // key, then transform.
                                var allTransformations = new Dictionary<int, Matrix>();
                                if (WorkUnit.Parts != null && WorkUnit.Parts.Count > 0)
                                {
                                    foreach (var key in WorkUnit.Parts.Keys)
                                    {
                                        if (WorkUnit.Parts[key] != null)
                                        {
                                            var matrix = bench.GetPartTransformation(key);
                                            if (!allTransformations.ContainsKey(key))
                                                allTransformations.Add(key, matrix);
                                        }
                                    }
                                    if (isAborting)
                                    {
                                        ResetModeler();
                                        return;
                                    }
                                }
                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }
                                // Replaced on each read, so DrawOverlay labels only the parts of
                                // the latest read.
                                result = new List<Entity>();
                                if (WorkUnit.Parts != null && WorkUnit.Parts.Count > 0)
                                {
                                    foreach (var key in WorkUnit.Parts.Keys)
                                    {
                                        if (WorkUnit.Parts[key] != null)
                                        {
                                            foreach (var entity in WorkUnit.Parts[key])
                                            {
                                                if (entity != null)
                                                {
                                                    if (allTransformations.ContainsKey(key))
                                                        entity.TransformBy(new Transformation(allTransformations[key].ToArray()));
                                                    result.Add(entity);
                                                    // Parts are the only work unit entities that are
                                                    // both visible and added with their own colour.
                                                    Entities.Add(entity, entity.Color);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (isAborting)
                                {
                                    ResetModeler();
                                    return;
                                }
                            }
                        }

                        // The bench section runs whenever the object is a bench, even when it has
                        // no entities.
                        var allBenchTransformations = new Dictionary<int, Matrix>();
                        if (WorkUnit.Bench != null && WorkUnit.Bench.Count > 0)
                        {
                            foreach (var key in WorkUnit.Bench.Keys)
                                if (WorkUnit.Bench[key] != null)
                                {
                                    var matrix = bench.GetBenchTransformation(key);
                                    if (!allBenchTransformations.ContainsKey(key))
                                        allBenchTransformations.Add(key, matrix);
                                }
                            if (isAborting)
                            {
                                ResetModeler();
                                return;
                            }
                        }
                        if (WorkUnit.Bench != null && WorkUnit.Bench.Count > 0)
                        {
                            foreach (var key in WorkUnit.Bench.Keys)
                                if (WorkUnit.Bench[key] != null)
                                    foreach (var entity in WorkUnit.Bench[key])
                                        if (entity != null)
                                        {
                                            if (allBenchTransformations.ContainsKey(key))
                                                entity.TransformBy(new Transformation(allBenchTransformations[key].ToArray()));
                                            // The bench entity stays hidden and only gives the
                                            // layout extents. With several bench entities, benchMaxX and
                                            // benchMaxY end up holding the values of the last one.
                                            entity.Visible = false;
                                            Entities.Add(entity, entity.Color);
                                            // The extents are rounded to whole units. For example,
                                            // a BoxMax of (12000.4, 8999.6) gives benchMaxX 12000
                                            // and benchMaxY 9000.
                                            benchMaxX = Math.Round(entity.BoxMax.X, 0);
                                            benchMaxY = Math.Round(entity.BoxMax.Y, 0);
                                            // Two points at Z 0, offset beyond the box corners,
                                            // grow the scene extents by offset in X and Y on each
                                            // side. For a box from (0,0) to (12000,9000), they sit
                                            // at (-1000,-1000) and (13000,10000).
                                            Entities.Add(new Point(new Point3D(entity.BoxMin.X - offset, entity.BoxMin.Y - offset)));
                                            Entities.Add(new Point(new Point3D(entity.BoxMax.X + offset, entity.BoxMax.Y + offset)));
                                        }
                        }
                    }
                    // Each block definition is added to Blocks, then referenced once per roll. A
                    // BlockReference finds its block by name, so each name string below must match
                    // the name of the block added just before it.
                    if (WorkUnit != null)
                    {
                        if (allConvoyorFoot != null && allConvoyorFoot.Count > 0)
                        {
                            if (WorkUnit.ConvoyorBegin != null && WorkUnit.ConvoyorBegin.Entities.Count > 0)
                            {
                                Blocks.Add(WorkUnit.ConvoyorBegin);
                                foreach (var convoyor in allConvoyorFoot)
                                {
                                    // Each roll's conveyor column is anchored 75 left of its
                                    // BoxMax.X. DrawOverlay labels the same value.
                                    var x = convoyor.BoxMax.X - 75d;
                                    var blockRef = new BlockReference("DEBUT_CONVOYEUR");
                                    Transformation transfo = new Identity();
                                    // Each step is multiplied on the left, so it applies after the
                                    // earlier ones. The block origin goes to (6450,0,0), then to
                                    // (0,6450,0) after the Z turn, is unchanged by the Y turn, and
                                    // ends at (x, 6450, 0).
                                    transfo = new Translation(new Vector3D(6450, 0, 0)) * transfo;
                                    transfo = new Rotation(Math.PI / 2, Vector3D.AxisZ) * transfo;
                                    transfo = new Rotation(Math.PI / 2, Vector3D.AxisY) * transfo;
                                    transfo = new Translation(new Vector3D(x, 0, 0)) * transfo;
                                    blockRef.TransformBy(transfo);
                                    Entities.Add(blockRef);
                                }
                            }
                            if (WorkUnit.ConvoyorEnd != null && WorkUnit.ConvoyorEnd.Entities.Count > 0)
                            {
                                Blocks.Add(WorkUnit.ConvoyorEnd);
                                foreach (var convoyor in allConvoyorFoot)
                                {
                                    var x = convoyor.BoxMax.X - 75d;
                                    var blockRef = new BlockReference("FIN_CONVOYEUR");
                                    Transformation transfo = new Identity();
                                    // Traced the same way, the origin goes to (-167,0,0), then
                                    // (0,-167,0). After the final move it sits at (x, benchMaxY +
                                    // 525, 0).
                                    transfo = new Translation(new Vector3D(-167, 0, 0)) * transfo;
                                    transfo = new Rotation(Math.PI / 2, Vector3D.AxisZ) * transfo;
                                    transfo = new Rotation(Math.PI / 2, Vector3D.AxisY) * transfo;
                                    // The end block sits 692 past benchMaxY along Y.
                                    transfo = new Translation(new Vector3D(x, benchMaxY + 692, 0)) * transfo;
                                    blockRef.TransformBy(transfo);
                                    Entities.Add(blockRef);
                                }
                            }
                            if (WorkUnit.ConvoyorFoot != null && WorkUnit.ConvoyorFoot.Entities.Count > 0)
                            {
                                Blocks.Add(WorkUnit.ConvoyorFoot);
                                foreach (var convoyor in allConvoyorFoot)
                                {
                                    // Foot blocks start at 3867 (1187 + 2680) and repeat every
                                    // 2680 while below benchMaxY, each set back by 250. For benchMaxY 9000
                                    // they land at Y 3617 and 6297. When benchMaxY is 3867 or less, no
                                    // foot block is placed.
                                    var y = 1187d;
                                    // y itself is used only to derive the first y2.
                                    var y2 = 2680 + y;
                                    var x = convoyor.BoxMax.X - 75d;
                                    for (; y2 < benchMaxY; y2 += 2680)
                                    {
                                        var blockRef = new BlockReference("CONVOYEUR");
                                        Transformation transfo = new Identity();
                                        // The block origin goes to (3083,0,0). The X turn leaves
                                        // it there, and the -90° Z turn takes it to (0,-3083,0).
                                        // So a placement at y2 3867 puts the origin at (x, 534,
                                        // 0).
                                        transfo = new Translation(new Vector3D(3083, 0, 0)) * transfo;
                                        transfo = new Rotation(Math.PI / 2, Vector3D.AxisX) * transfo;
                                        transfo = new Rotation(-Math.PI / 2, Vector3D.AxisZ) * transfo;
                                        transfo = new Translation(new Vector3D(x, y2 - 250, 0)) * transfo;
                                        blockRef.TransformBy(transfo);
                                        Entities.Add(blockRef);
                                    }
                                }
                            }
                            if (WorkUnit.ConvoyorPart != null && WorkUnit.ConvoyorPart.Entities.Count > 0)
                            {
                                Blocks.Add(WorkUnit.ConvoyorPart);
                                foreach (var convoyor in allConvoyorFoot)
                                {
                                    // Part blocks run down from benchMaxY in steps of 100 while above
                                    // 1026. For benchMaxY 3000, nbr is 30 and blocks go at 3000, 2900 …
                                    // 1100, so 20 are placed and the remaining passes do nothing.
                                    double sizeY = benchMaxY;
                                    // nbr may be fractional, in which case the loop makes the
                                    // ceiling of it in passes. For example, benchMaxY 3050 gives
                                    // 30.5 and 31 passes.
                                    var nbr = sizeY / 100d;
                                    double x = convoyor.BoxMax.X - 75d;
                                    for (var i = 0; i < nbr; i++)
                                    {
                                        if (sizeY > 1026)
                                        {
                                            var blockRef = new BlockReference("CONVOYEUR_PART");
                                            Transformation transfo = new Identity();
                                            // The origin goes to (5263,0,0), then to (0,0,5263)
                                            // after the -90° Y turn, then to (0,-5263,0) after the
                                            // X turn. It ends at (x, sizeY - 5263, 0).
                                            transfo = new Translation(new Vector3D(5263, 0, 0)) * transfo;
                                            transfo = new Rotation(-Math.PI / 2, Vector3D.AxisY) * transfo;
                                            transfo = new Rotation(Math.PI / 2, Vector3D.AxisX) * transfo;
                                            transfo = new Translation(new Vector3D(x, sizeY, 0)) * transfo;
                                            blockRef.TransformBy(transfo);
                                            Entities.Add(blockRef);
                                            sizeY -= 100;
                                        }
                                    }
                                }
                            }
                        }
                        // Bars are placed only when rolls exist, since their X range is measured
                        // from the roll boxes.
                        if (WorkUnit.BenchParts != null && WorkUnit.BenchParts.Entities.Count > 0)
                        {
                            if (allConvoyorFoot != null && allConvoyorFoot.Count > 0)
                            {
                                Blocks.Add(WorkUnit.BenchParts);
                                // Bars before the first conveyor start at 180 and step by 1560,
                                // but only when one full step fits before its BoxMin.X. For
                                // BoxMin.X 5000, they go at 180, 1740, 3300 and 4860. Here the
                                // last one may start within 1560 of the conveyor.
                                double x = 180;
                                if (x + 1560 < allConvoyorFoot[0].BoxMin.X)
                                    for (; x < allConvoyorFoot[0].BoxMin.X; x += 1560)
                                    {
                                        var blockRef = new BlockReference("FIN_BARRE");
                                        Transformation transfo = new Identity();
                                        // The origin goes to (1120,0,0), is unchanged by the X
                                        // turn, becomes (0,1120,0) after the Z turn, and ends at
                                        // (x, benchMaxY - 240, 0).
                                        transfo = new Translation(new Vector3D(1120, 0, 0)) * transfo;
                                        transfo = new Rotation(Math.PI / 2, Vector3D.AxisX) * transfo;
                                        transfo = new Rotation(Math.PI / 2, Vector3D.AxisZ) * transfo;
                                        transfo = new Translation(new Vector3D(x, benchMaxY - 1360, 0)) * transfo;
                                        blockRef.TransformBy(transfo);
                                        Entities.Add(blockRef);
                                    }

                                for (var i = 0; i < allConvoyorFoot.Count; i++)
                                {
                                    // Between conveyors, the bars start 360 past the rounded
                                    // BoxMax.X. A bar is placed only if more than 1560 remains
                                    // before the next conveyor, or before benchMaxX after the last one.
                                    x = Math.Round(allConvoyorFoot[i].BoxMax.X, 0) + 250 + 110;
                                    if (i + 1 != allConvoyorFoot.Count)
                                    {
                                        for (; x < allConvoyorFoot[i + 1].BoxMin.X; x += 1560)
                                        {
                                            if (allConvoyorFoot[i + 1].BoxMin.X - x > 1560)
                                            {
                                                var blockRef = new BlockReference("FIN_BARRE");
                                                Transformation transfo = new Identity();
                                                transfo = new Translation(new Vector3D(1120, 0, 0)) * transfo;
                                                transfo = new Rotation(Math.PI / 2, Vector3D.AxisX) * transfo;
                                                transfo = new Rotation(Math.PI / 2, Vector3D.AxisZ) * transfo;
                                                transfo = new Translation(new Vector3D(x, benchMaxY - 1360, 0)) * transfo;
                                                blockRef.TransformBy(transfo);
                                                Entities.Add(blockRef);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // After the last conveyor, the same stepping runs up to
                                        // benchMaxX. For example, a start of 5360 with benchMaxX
                                        // 8000 gives one bar, at 5360.
                                        for (; x < benchMaxX; x += 1560)
                                        {
                                            if (benchMaxX - x > 1560)
                                            {
                                                var blockRef = new BlockReference("FIN_BARRE");
                                                Transformation transfo = new Identity();
                                                transfo = new Translation(new Vector3D(1120, 0, 0)) * transfo;
                                                transfo = new Rotation(Math.PI / 2, Vector3D.AxisX) * transfo;
                                                transfo = new Rotation(Math.PI / 2, Vector3D.AxisZ) * transfo;
                                                transfo = new Translation(new Vector3D(x, benchMaxY - 1360, 0)) * transfo;
                                                blockRef.TransformBy(transfo);
                                                Entities.Add(blockRef);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Checked once more after block placement, so an aborted run neither reports
                    // completion nor refreshes the view.
                    if (isAborting)
                    {
                        ResetModeler();
                        return;
                    }
                    // Completion is signalled before the refresh, and DrawOverlay reads the fields
                    // filled above during that refresh.
                    OnModelerCompleted();
                    RefreshViewport(true);
                }
            }
            catch (Exception e)
            {
                // Failures are only recorded here. The caller's base completion or cancel call
                // still follows.
                exception = new GraphicException(EntityErrorType.IncorrectEntityBox, e);
            }
        }


        /// <summary>
        /// Draws labels and ticks on top of the scene. Part heights go along X 0. The bench top and
        /// 0 go on the left. Conveyor anchors and the bench's right edge go along the top line. Two
        /// lines frame the left and top edges. Values are whole numbers, converted by
        /// ConversionFunctions.SetPiedPouce when Param.Unite is Imperial.
        /// </summary>
        protected override void DrawOverlay(DrawSceneParams myParams)
        {
            base.DrawOverlay(myParams);

            // One font and one colour serve every label in this pass.
            var font = new Font("Arial", 8, FontStyle.Bold);
            var color = GetOverlayTextColor();
            double pos = 0;

            if (result.Count > 0)
                if (result != null)
                    foreach (var dim in result)
                    {
                        // Each part is labelled at its BoxMax.Y on the X 0 axis. The text is
                        // right-aligned so it sits left of the axis. A 50-unit tick along X is
                        // drawn unless the value is 0.
                        pos = dim.BoxMax.Y;
                        var posProj = WorldToScreen(new Point3D(0, pos, 0));

                        string text = pos.ToString("0");

                        if (Param.Unite == Unite.Imperial)
                            text = ConversionFunctions.SetPiedPouce(pos);

                        DrawText((int)posProj.X, (int)posProj.Y, text, font, color, ContentAlignment.MiddleRight);


                        if (pos != 0)
                        {
                            RenderContext.SetLineSize(1);
                            RenderContext.SetColorWireframe(Color.Black);
                            var debut = WorldToScreen(new Point3D(0, pos, 0));
                            var fin = WorldToScreen(new Point3D(50, pos, 0));
                            RenderContext.DrawLine(debut, fin);
                        }
                    }

            // Subtracting offset undoes the margin point. For example, Entities.BoxMax.Y 10000
            // gives the label 9000, which is the bench top.
            pos = (int)Math.Round(Entities.BoxMax.Y) - offset;
            var start = WorldToScreen(new Point3D(0, (int)pos, 0));
            string strPos = pos.ToString("0");
            if (Param.Unite == Unite.Imperial)
                strPos = ConversionFunctions.SetPiedPouce(pos);

            DrawText((int)start.X, (int)start.Y, strPos, font, color, ContentAlignment.MiddleRight);

            pos = 0;
            // The 0 label marks the origin of the vertical scale.
            start = WorldToScreen(new Point3D(0, pos, 0));
            strPos = pos.ToString("0");
            if (Param.Unite == Unite.Imperial)
                strPos = ConversionFunctions.SetPiedPouce(pos);

            DrawText((int)start.X, (int)start.Y, strPos, font, color, ContentAlignment.MiddleRight);

            if (allConvoyorFoot.Count > 0)
                if (allConvoyorFoot != null)
                    foreach (var dim in allConvoyorFoot)
                    {
                        // The same BoxMax.X - 75 anchor as the conveyor blocks. The label sits on
                        // the top edge, rotated with Rotate270FlipX. Its tick runs 50 units
                        // further along Y.
                        pos = dim.BoxMax.X - 75;
                        var posProj = WorldToScreen(new Point3D(pos, Entities.BoxMax.Y - offset, 0));
                        string text = pos.ToString("0");

                        if (Param.Unite == Unite.Imperial)
                            text = ConversionFunctions.SetPiedPouce(pos);

                        DrawText((int)posProj.X, (int)posProj.Y, text, font, color, Color.Transparent, ContentAlignment.BottomLeft,
                            RotateFlipType.Rotate270FlipX);

                        if (pos != 0)
                        {
                            RenderContext.SetLineSize(1);
                            RenderContext.SetColorWireframe(Color.Black);
                            var debut = WorldToScreen(new Point3D(pos, Entities.BoxMax.Y - offset, 0));
                            var fin = WorldToScreen(new Point3D(pos, Entities.BoxMax.Y - offset + 50, 0));
                            RenderContext.DrawLine(debut, fin);
                        }
                    }

            // The bench's right edge, recovered the same way: Entities.BoxMax.X 13000 gives 12000.
            pos = (int)Math.Round(Entities.BoxMax.X) - offset;
            start = WorldToScreen(new Point3D(pos, Entities.BoxMax.Y - offset, 0));

            strPos = pos.ToString("0");
            if (Param.Unite == Unite.Imperial)
                strPos = ConversionFunctions.SetPiedPouce(pos);

            DrawText((int)start.X, (int)start.Y, strPos, font, color, Color.Transparent, ContentAlignment.BottomLeft, RotateFlipType.Rotate270FlipX);

            pos = 0;
            start = WorldToScreen(new Point3D(pos, Entities.BoxMax.Y - offset, 0));

            strPos = pos.ToString("0");
            if (Param.Unite == Unite.Imperial)
                strPos = ConversionFunctions.SetPiedPouce(pos);

            DrawText((int)start.X, (int)start.Y, strPos, font, color, Color.Transparent, ContentAlignment.BottomLeft, RotateFlipType.Rotate270FlipX);

            // The two lines run from the origin up to the top edge, then along it to the right
            // edge, forming an L that the labels above sit on.
            var startPos = WorldToScreen(new Point3D(0, 0, 0));
            RenderContext.SetLineSize(1);
            RenderContext.SetColorWireframe(Color.Black);

            var botOrigin = WorldToScreen(new Point3D(0, Entities.BoxMax.Y - offset, 0));
            var botMax = WorldToScreen(new Point3D(Entities.BoxMax.X - offset, Entities.BoxMax.Y - offset, 0));
            RenderContext.DrawLine(startPos, botOrigin);
            RenderContext.DrawLine(botOrigin, botMax);
        }
        /// <summary>
        /// Every viewport index shows shaded geometry.
        /// </summary>
        protected override void SetDisplaySettings(int vptIndex) => Viewports[vptIndex].DisplayMode = devDept.Eyeshot.displayType.Shaded;

        protected override void SetCoordinateSystemIconSettings(int vptIndex)
        {
            var viewport = Viewports[vptIndex];
            // The coordinate icon is shown and the origin is drawn as a size-5 ball. LabelOrigin
            // is cleared so the ball has no text.
            viewport.CoordinateSystemIcon.Visible = true;
            viewport.OriginSymbol.StyleMode = originSymbolStyleType.Ball;
            viewport.OriginSymbol.Size = 5;
            viewport.OriginSymbol.LabelOrigin = null;
        }
    }
}
