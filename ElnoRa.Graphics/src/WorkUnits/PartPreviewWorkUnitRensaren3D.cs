/*
 * Builds the 3D preview of a part in an Eyeshot viewport, extending the solid preview work unit.
 * RunModeling first clones the part's machining data in a task it waits on and keeps the first
 * project part. It then converts a single modeled part to a Brep, draws the Brep's straight edges
 * and adds pins at the start and end of each leadcut tooling. AddLeadcuts and AddScribings turn
 * planar solids from the leadcut and scribing graphics into viewport entities, filtered by the
 * ShowMachinedSolids option, and keep them in the leadcuts and scribings lists. Viewport changes
 * go through multiThreading.InvokeMethod, and cancellation is checked between steps.
 */
using devDept.Eyeshot.Entities;
using static devDept.Eyeshot.Entities.Brep;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Graphics;
using ValvoNia.Cad.Cam3D;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Work unit for the preview of a rensaren 3d object in a 3D eyeshot viewport
    /// </summary>
    public class PartPreviewWorkUnitRensaren3D : PartPreviewWorkUnitSolid3D
    {
        #region Fields

        /// <summary>
        /// Parametric part taken from the cloned Cam3D; AddPartElements reads its toolings and does
        /// nothing while it is null.
        /// </summary>
        Part part;

        /// <summary>
        /// Task that reads and clones the Cam3D data; it is non-null only after RunModeling has
        /// run, which is what Abort tests before cancelling.
        /// </summary>
        Task generateCam3DTask;

        /// <summary>
        /// Token source for generateCam3DTask. RunModeling creates a new one on each run, before
        /// the task, so it is set whenever the task is.
        /// </summary>
        System.Threading.CancellationTokenSource generateCam3DCancellationTokenSource;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewport">The 3D viewport.</param>
        public PartPreviewWorkUnitRensaren3D(ViewportEyeshot3D viewport)
            :
            base(viewport)
        {
            // No part until RunModeling gets a Cam3D clone; the field is assigned only on that
            // path, so otherwise it keeps any earlier value.
            this.part = null;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Abort the work unit.
        /// </summary>
        public override void Abort()
        {
            // The base abort runs first, then the Cam3D task's token is cancelled, which ends the
            // Wait in RunModeling early.
            base.Abort();

            if (generateCam3DTask != null)
            {
                // Cancelling makes the token-based Wait in RunModeling throw
                // OperationCanceledException instead of waiting for the clone to finish.
                generateCam3DCancellationTokenSource.Cancel();
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Run the part modeling.
        /// </summary>
        protected override void RunModeling()
        {
            // The base modeling runs first; the code below then uses the parts and brep state it
            // leaves, plus the leadcut graphics it works from.
            base.RunModeling();

            // The `as` cast gives null for graphics that are not a PartObject; it is only
            // dereferenced after the type check below.
            var graphicsObject = graphics as Jalvavel.Graphics.PartObject;

            Jalvavel.Graphics.GraphicsData.Cam3DData cam3Ddata = null;

            Jalvavel.Graphics.PartGraphics partGraphics = null;

            // The lambda assigns these locals, and the code after the Wait reads them, so they are
            // declared outside the task.
            ValvoNia.Cad.Cam3D.Cam3D cam3D = null;

            if (graphics.Type == Jalvavel.Graphics.ObjectType.Part)
            {
                if (graphicsObject.Entities != null)
                {
                    if (graphicsObject.Part != null)
                    {
                        // partGraphics stays null unless the graphics is a part with entities and
                        // part data; the background task then finds no machining data, and cam3D
                        // stays null.
                        partGraphics = graphicsObject.Part;
                    }
                }
            }

            // A new token source is made on each run, so a cancel from an earlier Abort does not
            // carry over to this one.
            generateCam3DCancellationTokenSource = new System.Threading.CancellationTokenSource();

            generateCam3DTask = new Task(() =>
            {
                // The null-conditional covers the case where no part graphics were found;
                // cam3Ddata then stays null and nothing is cloned.
                cam3Ddata = partGraphics?.CAM3D;

                if (cam3Ddata != null)
                {
                    if (cam3Ddata.Cam3D != null)
                    {
                        // The preview works on a clone rather than on the Cam3D instance held by
                        // partGraphics.
                        cam3D = cam3Ddata.Cam3D.Clone() as ValvoNia.Cad.Cam3D.Cam3D;
                    }
                }
            }, generateCam3DCancellationTokenSource.Token);

            generateCam3DTask.Start();

            // This blocks the modeling thread until the clone task ends, so the work runs in order
            // while Abort can still interrupt it.
            generateCam3DTask.Wait(generateCam3DCancellationTokenSource.Token);

            // If the task is completed
            if (cam3D != null && generateCam3DTask.Status == TaskStatus.RanToCompletion)
            {
                // Only the first part of the cloned project structure is kept. The status check
                // means a task that did not run to completion leaves this.part unchanged.
                this.part = cam3D.ProjectStructure.Parts[0];
            }

            // Any exception from the Brep conversion, edge detection or pin creation is caught
            // below, and the method then returns without rethrowing.
            try
            {
                if (parts != null)
                {
                    // Modeling only runs when exactly one part was produced; for any other count
                    // the list is simply cleared at the end.
                    if (parts.Count == 1)
                    {
                        // The Brep is stored in the brep field because RunModelingEdgeDetection
                        // reads it from there.
                        brep = parts[0].ToBrep();

                        brep.FixTopology();

                        // Topology is fixed before faces are merged, and both happen before edge
                        // detection, which walks the resulting Brep.Edges.
                        brep.MergeFaces();

                        // The part is cleared once it has been converted, and the list is cleared
                        // again below on every path through the block.
                        parts.Clear();

                        // Edges are drawn before the part elements, and cancellation is checked
                        // after each step, so a cancel can leave only the edges shown.
                        this.RunModelingEdgeDetection();

                        if (IsCanceled())
                        {
                            return;
                        }

                        // AddPartElements appends pins to this.leadcuts, so it needs the list that
                        // AddLeadcuts assigns to be in place.
                        this.AddPartElements();

                        if (IsCanceled())
                        {
                            return;
                        }
                    }
                    parts.Clear();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Turns leadcut solids into viewport entities on the "leadcut" layer and keeps every
        /// created entity in this.leadcuts.
        /// </summary>
        protected override void AddLeadcuts()
        {
            if (this.leadcutGraphics != null)
            {
                if (this.leadcutGraphics.Solids != null)
                {
                    if (this.leadcutGraphics.Solids.Count > 0)
                    {
                        // The progress label goes through Traduction.TradWord before it is shown.
                        this.SetProgressBarText(ValvoNia.Base.Traduction.TradWord("Pièce 3D : Leadcut..."));

                        // The entities are only built when RefreshProgressBar returns false; the
                        // list is assigned inside this branch.
                        if (!this.RefreshProgressBar())
                        {
                            this.leadcuts = new List<Entity>();

                            foreach (var solidData in this.leadcutGraphics.Solids)
                            {
                                bool ok = false;

                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        // Only elements of subtype ScribingTooling are taken from
                                        // the leadcut graphics.
                                        if (solidData.ElementData.Subtype == ElementSubtype.ScribingTooling)
                                        {
                                            // The condition reduces to "ShowMachinedSolids off, or
                                            // element not virtual". With the option on, a virtual
                                            // element is skipped; with it off, every element
                                            // passes.
                                            if (!viewport.Manager.Options
                                                .ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                                || (viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                .OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids && !solidData.ElementData.IsVirtual))
                                            {
                                                ok = true;
                                            }
                                        }
                                    }
                                }

                                if (ok)
                                {
                                    var primitiveSolid = solidData.Solid;

                                    // Solids that are not PlanarSolid produce no entities, but
                                    // they still advance the progress bar.
                                    if (primitiveSolid is PlanarSolid)
                                    {
                                        var solid = (PlanarSolid)primitiveSolid;

                                        // The viewport's Eyeshot tolerance sets how finely the
                                        // solid is turned into 3D entities.
                                        var entities = solid.GetEntities3D(
                                            this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                        if (entities != null)
                                        {
                                            if (entities.Count > 0)
                                            {
                                                foreach (var entity in entities)
                                                {
                                                    var leadcut = entity;

                                                    leadcut.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

                                                    if (solidData.ElementData != null)
                                                    {
                                                        leadcut.Color = solidData.ElementData.Color;
                                                    }

                                                    if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                    .OptionsEyeshot3D.ShowTransparency)
                                                    {
                                                        // Alpha 127 keeps the RGB of the element color and
                                                        // makes it about half transparent.
                                                        leadcut.Color = Color.FromArgb(127, leadcut.Color);
                                                    }

                                                    // For virtual elements, and only when the viewport
                                                    // defines "FittingLineType", the line type is set
                                                    // and the color becomes LightGray. Because this
                                                    // comes after the transparency step, such entities
                                                    // end up opaque gray.
                                                    if (solidData.ElementData.IsVirtual)
                                                    {
                                                        if (this.viewport.LineTypes.Contains("FittingLineType"))
                                                        {
                                                            leadcut.LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                            leadcut.LineTypeName = "FittingLineType";
                                                            leadcut.Color = Color.LightGray;
                                                        }
                                                    }

                                                    var normal = solid.Plane.Normal.ToVector3D();

                                                    // Each entity is shifted 0.01 units along its
                                                    // solid's plane normal, so it sits just off that
                                                    // plane.
                                                    leadcut.Translate(normal * 0.01);

                                                    // Add the leadcut to the viewport
                                                    this.multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                    {
                                                        // The entity is only added to the viewport when a
                                                        // "leadcut" layer exists. It is still recorded in
                                                        // this.leadcuts below, and ZoomFit runs after each
                                                        // added entity.
                                                        if (this.viewport.Layers.Contains("leadcut"))
                                                        {
                                                            this.viewport.Entities.Add(leadcut, "leadcut");

                                                            this.viewport.ZoomFit();
                                                        }
                                                    }));

                                                    this.leadcuts.Add(leadcut);

                                                    // Stop if canceled
                                                    if (this.IsCanceled())
                                                    {
                                                        // Cancelling stops mid-solid and leaves
                                                        // this.leadcuts holding only the entities created so
                                                        // far.
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Update progress bar
                                if (!this.UpdateProgressBar())
                                {
                                    // A false result from UpdateProgressBar ends the whole loop,
                                    // and the remaining solids are not processed.
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns scribing solids into viewport entities on the "scribing" layer and keeps them in
        /// this.scribings, using the same visibility filter as leadcuts but with no subtype check.
        /// </summary>
        protected override void AddScribings()
        {
            if (this.scribingGraphics != null)
            {
                if (this.scribingGraphics.Solids != null)
                {
                    if (this.scribingGraphics.Solids.Count > 0)
                    {
                        this.SetProgressBarText(ValvoNia.Base.Traduction.TradWord("Pièce 3D : Marquages..."));

                        // As with leadcuts, entities are only built when RefreshProgressBar
                        // returns false.
                        if (!this.RefreshProgressBar())
                        {
                            this.scribings = new List<Entity>();

                            foreach (var solidData in this.scribingGraphics.Solids)
                            {
                                bool ok = false;

                                if (solidData.Solid != null)
                                {
                                    if (solidData.ElementData != null)
                                    {
                                        // A virtual element is skipped only when
                                        // ShowMachinedSolids is on; any non-virtual element is
                                        // kept.
                                        if (!viewport.Manager.Options
                                        .ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids
                                        || (viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                        .OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids && !solidData.ElementData.IsVirtual))
                                        {
                                            ok = true;
                                        }
                                    }
                                }

                                if (ok)
                                {
                                    var primitiveSolid = solidData.Solid;

                                    if (primitiveSolid is PlanarSolid)
                                    {
                                        var solid = (PlanarSolid)primitiveSolid;

                                        var entities = solid.GetEntities3D(
                                            this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);

                                        if (entities != null)
                                        {
                                            if (entities.Count > 0)
                                            {
                                                foreach (var entity in entities)
                                                {
                                                    var scribing = entity;

                                                    // When the element color is Color.Empty, the entity
                                                    // keeps the color settings it came with, and no
                                                    // transparency is applied.
                                                    if (solidData.ElementData.Color != Color.Empty)
                                                    {
                                                        scribing.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                        scribing.Color = solidData.ElementData.Color;

                                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot
                                                        .OptionsEyeshot3D.ShowTransparency)
                                                        {
                                                            scribing.Color = Color.FromArgb(127, scribing.Color);
                                                        }
                                                    }

                                                    // Virtual scribings use the "SimpleScribing" line
                                                    // type and LightGray, but only when the viewport
                                                    // defines that line type.
                                                    if (solidData.ElementData.IsVirtual)
                                                    {
                                                        if (this.viewport.LineTypes.Contains("SimpleScribing"))
                                                        {
                                                            scribing.LineTypeMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                                            scribing.LineTypeName = "SimpleScribing";
                                                            scribing.Color = Color.LightGray;
                                                        }
                                                    }

                                                    var normal = solid.Plane.Normal.ToVector3D();

                                                    // The same 0.01 offset along the plane normal that
                                                    // leadcuts use.
                                                    scribing.Translate(normal * 0.01);

                                                    // Add the scribing to the viewport
                                                    this.multiThreading.InvokeMethod(new MethodInvoker(() =>
                                                    {
                                                        if (this.viewport.Layers.Contains("scribing"))
                                                        {
                                                            this.viewport.Entities.Add(scribing, "scribing");

                                                            this.viewport.ZoomFit();
                                                        }
                                                    }));

                                                    // The entity is recorded even when the viewport has
                                                    // no "scribing" layer to display it.
                                                    this.scribings.Add(scribing);

                                                    // Stop if canceled
                                                    if (this.IsCanceled())
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Update progress bar
                                if (!this.UpdateProgressBar())
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Run part edge detection.
        /// </summary>
        private void RunModelingEdgeDetection()
        {
            // Draws every straight Brep edge as a dark gray line on the "edge" layer; curved edges
            // are not drawn.
            if (this.brep != null)
            {
                try
                {
                    var brepEdges = this.brep.Edges;

                    for (int i = 0; i < brepEdges.Length; i++)
                    {
                        var edge = brepEdges[i];

                        Line line = null;

                        // Each edge curve is converted to NURBS form so TryGetLine can test
                        // whether it is straight.
                        var nurbsCurve = edge.Curve.GetNurbsForm();

                        if (nurbsCurve != null)
                        {
                            // TryGetLine leaves line null for curved edges, which are then
                            // skipped.
                            nurbsCurve.TryGetLine(out line);
                        }

                        // Show the line if this is a line
                        if (line != null)
                        {
                            line.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            // Opaque dark gray (40, 40, 40), set per entity along with the line
                            // weight method.
                            line.Color = Color.FromArgb(255, 40, 40, 40);
                            line.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

                            // Add the line
                            this.multiThreading.InvokeMethod(new MethodInvoker(() =>
                            {
                                // A line is only added when an "edge" layer exists, and the view
                                // is refit after each one. This loop has no cancellation check.
                                if (this.viewport.Layers.Contains("edge"))
                                {
                                    this.viewport.Entities.Add(line, "edge");

                                    this.viewport.ZoomFit();
                                }
                            }));
                        }
                    }

                }
                catch
            {

            }
            }
        }

        /// <summary>
        /// Add part elements.
        /// </summary>
        private void AddPartElements()
        {
            // If the parametric part exists
            if (part != null)
            {
                // Adds two pins for each leadcut tooling: one from its path start and one from its
                // path end, each 40 units long.
                var toolings = part.GetToolings();

                var leadcuts = toolings?.Leadcuts;

                if (leadcuts != null)
                {
                    if (leadcuts.Count > 0)
                    {
                        foreach (var ldct in leadcuts)
                        {
                            // The leadcut solid is matched by ElementData.Id; the first match is
                            // used, and toolings with no match get no start pin.
                            var solidData = this.leadcutGraphics?.Solids?.Where(s => s.ElementData.Id == ldct.Id).
                                FirstOrDefault();

                            if (solidData != null)
                            {
                                // The start pin needs all three StartPosition components in
                                // Cam3DMetadata; if any is missing, no start pin is drawn.
                                if (ldct.Cam3DMetadata.ContainsKey("StartPosition.X"))
                                {
                                    if (ldct.Cam3DMetadata.ContainsKey("StartPosition.Y"))
                                    {
                                        if (ldct.Cam3DMetadata.ContainsKey("StartPosition.Z"))
                                        {
                                            var vect = new Vector3D(ldct.Cam3DMetadata["StartPosition.X"].ToDouble(),
                                                ldct.Cam3DMetadata["StartPosition.Y"].ToDouble(), ldct.Cam3DMetadata["StartPosition.Z"].ToDouble());

                                            // The metadata vector only gives a direction. For
                                            // example, (0, 0, 2) becomes (0, 0, 1) and, after the
                                            // scaling below, (0, 0, 40).
                                            vect.Normalize();

                                            vect *= 40;

                                            var startPoint = EyeshotHelper.ToPoint3D(ldct.Path3D.StartPoint);

                                            // Both points begin at the path's start point, and
                                            // only the end point is moved. With a start of (10, 5,
                                            // 0) and vector (0, 0, 40), the pin runs from (10, 5,
                                            // 0) to (10, 5, 40).
                                            var endPoint = EyeshotHelper.ToPoint3D(ldct.Path3D.StartPoint);

                                            endPoint.TransformBy(new Translation(vect.X, vect.Y, vect.Z));

                                            // The pin uses Gray and the element color. The start
                                            // pin passes true here, where the end pin passes
                                            // false.
                                            var entities = this.CreatePin(solidData, startPoint, 
                                                endPoint, true, 5, Color.Gray, solidData.ElementData.Color);

                                            // Add the pin entities
                                            this.multiThreading.InvokeMethod(new MethodInvoker(() =>
                                            {
                                                foreach (var entity in entities)
                                                {
                                                    if (this.viewport.Layers.Contains("part"))
                                                    {
                                                        this.viewport.Entities.Add(entity, "part");
                                                    }
                                                }

                                                this.viewport.ZoomFit();
                                            }));

                                            // The pin entities are kept in this.leadcuts whether
                                            // or not the viewport has a "part" layer.
                                            this.leadcuts.AddRange(entities);

                                        }
                                    }
                                }
                            }

                            // The same Id lookup as above, used for the end pin.
                            var solidData_ = this.leadcutGraphics?.Solids?.Where(s => s.ElementData.Id == ldct.Id).
                                FirstOrDefault();

                            if (solidData_ != null)
                            {
                                // The end pin needs all three EndPosition components in the
                                // metadata.
                                if (ldct.Cam3DMetadata.ContainsKey("EndPosition.X"))
                                {
                                    if (ldct.Cam3DMetadata.ContainsKey("EndPosition.Y"))
                                    {
                                        if (ldct.Cam3DMetadata.ContainsKey("EndPosition.Z"))
                                        {
                                            var vect = new Vector3D(ldct.Cam3DMetadata["EndPosition.X"].ToDouble(),
                                                ldct.Cam3DMetadata["EndPosition.Y"].ToDouble(), ldct.Cam3DMetadata["EndPosition.Z"].ToDouble());

                                            vect.Normalize();

                                            vect *= 40;

                                            var previousEndPoint = EyeshotHelper.ToPoint3D(ldct.Path3D.EndPoint);

                                            // The pin starts at the path end point and reaches 40
                                            // units along the normalized EndPosition direction.
                                            var endPoint = EyeshotHelper.ToPoint3D(ldct.Path3D.EndPoint);

                                            endPoint.TransformBy(new Translation(vect.X, vect.Y, vect.Z));

                                            var entities_ = this.CreatePin(solidData_, previousEndPoint,
                                                endPoint, false, 5, Color.Gray, solidData_.ElementData.Color);

                                            // Add the pin entities
                                            this.multiThreading.InvokeMethod(new MethodInvoker(() =>
                                            {
                                                foreach (var entity in entities_)
                                                {
                                                    if (this.viewport.Layers.Contains("part"))
                                                    {
                                                        this.viewport.Entities.Add(entity, "part");
                                                    }
                                                }

                                                this.viewport.ZoomFit();
                                            }));

                                            // End pin entities are appended to this.leadcuts after
                                            // the start pin entities.
                                            this.leadcuts.AddRange(entities_);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
