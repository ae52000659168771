/*
 * Builds a part-marking solid and a set of candidate points for placing it. CreateMarkingSolid
 * creates a marking from the part's name at StartPoint on MarkingPlane, attaches it to a part in a
 * cloned CAM model, and extrudes the first resulting solid into ExtrudedSolid.
 * CollectMarkingPoints fills PathPoints with a grid of points offset from StartPoint along
 * Direction and along both senses of Step, within horMaxDistance of StartPoint.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using ValvoNia.Services.Cad.AutoMark;
using ValvoNia.Cad.Graphics;
using LocalSettings = ValvoNia.Cad.LocalSettings;


namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess : Jalvavel.Processes.ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        internal partial class ComputeOtherPartMarkingProcess : IDisposable
        {
            /// <summary>
            /// When markingHeight is null the height falls back to Param.DefaultMarkingHeight; when
            /// model is null a new 3D environment is built only once a solid exists to trace.
            /// </summary>
            void CreateMarkingSolid(double? markingHeight, devDept.Eyeshot.Control.Design model = null)
            {
                try
                {
                    // Both results are cleared first so that every early exit or failure leaves
                    // nulls rather than values from a previous call.
                    this.Marking = null;
                    this.ExtrudedSolid = null;

                    if (PartItem != null && !string.IsNullOrEmpty(Part.Name))
                    {
                        this.Marking = new ValvoNia.Cad.Cam3D.Toolings.PartMarking(this.Part.Name);
                        this.Marking.Angle = 0.0;
                        this.Marking.Height = (markingHeight.HasValue) ? (double)markingHeight : Param.DefaultMarkingHeight;

                        //type
                        this.Marking.Type = ValvoNia.Cad.Cam3D.PartMarkingType.NoTransformation;
                        //plane + line point (optimization and control)
                        this.Marking.Plane = this.MarkingPlane;

                        var keyP2 = this.StartPoint;

                        // The marking gets a clone of StartPoint rather than the StartPoint
                        // instance itself.
                        this.Marking.Point = (Point3D)keyP2.Clone();

                        // The tooling is added to the part found in a cloned CAM model, not to
                        // PartItem.ItemCam3D directly.
                        var partClone = (ValvoNia.Cad.Cam3D.Cam3D)this.PartItem.ItemCam3D.Clone();

                        var ps = partClone.ProjectStructure.Parts.GetItemById(this.PartItem.Id);

                        // If the part id is not found in the clone, ExtrudedSolid stays null.
                        if (ps != null)
                        {
                            ps.AddTooling(this.Marking, -1);

                            var solids = this.Marking.GetSolids(Jalvavel.Graphics.PrecisionType.Medium, false);

                            if (solids != null && solids.Count > 0)
                            {
                                // Only the first solid returned is extruded; any others are
                                // ignored.
                                var sd = solids[0];

                                if (model == null)
                                {
                                    model = EyeshotHelper.Build3DEnvironment();
                                }

                                var selectedPath = sd.Solid.GetPath(0.5, model, 0.00);

                                var selectedExtrusion = sd.Solid.GetExtrusion();

                                this.ExtrudedSolid = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(selectedPath, selectedExtrusion, LocalSettings.GraphicOptions.Tolerance);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception is swallowed, so Marking may still be set while ExtrudedSolid
                    // is null.
                    this.ExtrudedSolid = null;
                }
            }

            void CollectMarkingPoints(double horMaxDistance = 100)
            {
                this.PathPoints = new List<Point3D>();

                var markLimitSet = false;
                double delimitHorVerLength = 20;
                int markingCount = 1;


                while (markLimitSet == false)
                {
                    // Starting at -1 makes the first increment yield index 0, the point with no
                    // drift along Step.
                    int driftIndex = -1;

                    Point3D newPoint;
                    bool toBreak;
                    do
                    {                      
                        driftIndex++;

                        // Each outer pass sets the offset along Direction to 15 + (markingCount -
                        // 1) * 10, giving 15, 25, 35 and so on, and each inner step adds
                        // driftIndex * 20 times Step.
                        var translationVals = (new Translation3D(this.Direction * (double)(15 + (markingCount - 1) * 10))) * (new Translation3D(Step * (double)driftIndex * (double)delimitHorVerLength));

                        newPoint = (Point3D)this.StartPoint.Clone();

                        newPoint.TransformBy(translationVals.Matrix);

                        // The 0.0001 margin keeps points lying exactly at the limit.
                        toBreak = Point3D.Distance(this.StartPoint, newPoint, 8) > horMaxDistance + 0.0001;

                        if (toBreak == false)
                        {
                            this.PathPoints.Add(newPoint);
                        }

                        // At index 0 the mirrored point would repeat the one already added, so
                        // mirroring starts at index 1.
                        if (driftIndex > 0)
                        {
                            //apertura verso il basso
                            var translationVals02 = (new Translation3D(this.Direction * (double)(15 + (markingCount - 1) * 10))) * (new Translation3D(-1.0 * Step * (double)driftIndex * (double)delimitHorVerLength));

                            var newPoint02 = (Point3D)this.StartPoint.Clone();

                            newPoint02.TransformBy(translationVals02.Matrix);

                            var toBreak02 = Point3D.Distance(this.StartPoint, newPoint02, 8) > horMaxDistance + 0.0001;

                            if (toBreak02 == false)
                            {
                                this.PathPoints.Add(newPoint02);
                            }

                        }

                    } while (toBreak == false);

                    // The post-increment tests the current pass's offset; with horMaxDistance 100
                    // the passes run at offsets 15 to 105, and the 105 pass ends the loop.
                    if (15 + (markingCount++ - 1) * 10 > horMaxDistance)
                    {
                        markLimitSet = true;
                    }

                };
            }
        }
    }
}
