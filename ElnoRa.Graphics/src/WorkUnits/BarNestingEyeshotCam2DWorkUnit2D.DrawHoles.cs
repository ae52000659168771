/*
 * Draws a part's holes into the 2D nesting preview. Each hole is handled only if its face is
 * marked visible and exists on the profile; its contour is projected to 2D and added as CAD
 * drawing items, and its position is recorded for dimensioning. Ordinary holes become coloured
 * composite curves, or flat discs for Dik options, with an optional reference mark and a control
 * point mark. Cold-cutting and lap-joint holes are drawn as small two-line crosses.
 * AddHoleDimensionMark fills per-plane dictionaries and a flat hole list, which DrawHoles passes
 * to AddCotation once the loop has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;

using Line = devDept.Eyeshot.Entities.Line;
using Region = devDept.Eyeshot.Entities.Region;
using Plane = devDept.Geometry.Plane;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using Segment2D = devDept.Geometry.Segment2D;

#pragma warning disable CS0618

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        private void DrawHoles(Part part)
        {
            // A part with a null or empty hole list draws nothing and never reaches AddCotation.
            if (part.GetToolings().Holes != null && part.GetToolings().Holes.Count > 0)
            {
                this.SetProgressBarText(ValvoNia.Base.Traduction.TradWord(eu.bst(7816)));
                // If the refresh returns false, the whole hole pass is skipped, including
                // dimensioning.
                if (this.RefreshProgressBar())
                {
                    if (holes == null)
                        holes = new Dictionary<int, List<Entity>>();
                    // These collections are filled only through AddHoleDimensionMark. The ones
                    // keyed by PartPlane keep one list per face, so dimensions can be built face
                    // by face.
                    Dictionary<PartPlane, List<string>> tt = new Dictionary<PartPlane, List<string>>();
                    Dictionary<PartPlane, List<double>> one = new Dictionary<PartPlane, List<double>>();
                    Dictionary<PartPlane, List<Point2D>> two = new Dictionary<PartPlane, List<Point2D>>();
                    List<PartHole> markedHoles = new List<PartHole>();
                    foreach (PartHole t in part.GetToolings().Holes)
                    {
                        PartHoleOption option = new PartHoleOption();
                        // A hole without options falls back to a default PartHoleOption, so
                        // option.Type can always be read below.
                        if (t.Options != null && t.Options.Count > 0) option = t.Options[0];

                        // A plane missing from VisibleFaces is treated like a hidden one, and the
                        // hole is skipped.
                        if (aom.FaceVisibility.VisibleFaces.ContainsKey(t.Plane))
                        {
                            if (aom.FaceVisibility.VisibleFaces[t.Plane])
                            {
                                if (this.profile.HasFace(t.Plane))
                                {
                                    Path3D x = t.GetContour(true);

                                    // The contour is cloned before projection, so
                                    // GetGeometryPlane2D works on its own copy of the path. A null
                                    // result skips the hole entirely: nothing is drawn, nothing is
                                    // dimensioned, and the progress bar is not advanced.
                                    Path2D path2D = t.GetGeometryPlane2D(oi, oj, x.Clone() as Path3D);

                                    if (path2D != null)
                                    {
                                        CompositeCurve compositeCurve = path2D.ToPath3D().ToCompositeCurve();
                                        // Cold-cutting and lap-joint holes are not drawn from
                                        // their contour; they get the cross symbol in the else
                                        // branch.
                                        if (t.Process != PartHoleProcess.Cold_Cutting && t.Process != PartHoleProcess.Lap_Joint)
                                        {
                                            // When the hole's properties are not found in og, the
                                            // curve keeps its default colour. Every mark derived
                                            // from this curve reuses that same colour.
                                            int index = og.IndexOf(t.GetProperties());
                                            if (index > -1)
                                                compositeCurve.Color = t.GetProperties().GetHoleColor(index);
                                            compositeCurve.ColorMethod = colorMethodType.byEntity;
                                            if (compositeCurve != null)
                                            {
                                                if (compositeCurve.CurveList != null && compositeCurve.CurveList.Count > 0)
                                                {
                                                    compositeCurve.EntityData = t.Cam3DMetadata;
                                                    if (option.Type != PartHoleOptionType.Dik)
                                                    {
                                                        // Only Unchanged and Simulated holes are drawn.
                                                        // Simulated ones appear only while machined solids
                                                        // are hidden, and are passed true as the last
                                                        // argument. Any other status adds no contour entity,
                                                        // but the reference and control point marks below
                                                        // are still added.
                                                        if (t.Status == ToolingStatus.Unchanged)
                                                            AddCadDrawingItem(compositeCurve, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, false);
                                                        else if (t.Status == ToolingStatus.Simulated)
                                                            if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids)
                                                                AddCadDrawingItem(compositeCurve, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, true);
                                                    }
                                                    else
                                                    {
                                                        // A Dik hole is drawn as a disc centred on the
                                                        // projected contour's bounding box, with radius
                                                        // Diameter / 2. For example, a diameter of 10 gives
                                                        // radius 5.
                                                        var r = Region.CreateCircle(Plane.XY, new Point2D(path2D.BoundingBox.MidPoint.X, path2D.BoundingBox.MidPoint.Y), t.Diameter / 2);
                                                        // The disc is extruded by 1 so it appears as a thin
                                                        // solid instead of an outline.
                                                        Entity entity = r.ExtrudeAsSolid(1, 0);
                                                        entity.Color = compositeCurve.Color;
                                                        entity.ColorMethod = colorMethodType.byEntity;
                                                        if (t.Status == ToolingStatus.Unchanged)
                                                            AddCadDrawingItem(entity, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, false);
                                                        else if (t.Status == ToolingStatus.Simulated)
                                                            if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids)
                                                                AddCadDrawingItem(entity, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, true);
                                                    }
                                                    Segment3D referenceLine = t.GetReferenceLine();
                                                    // The reference mark is drawn only for holes whose
                                                    // SlopedAngle is below 1e-6, so any sloped hole gets
                                                    // no mark.
                                                    if (referenceLine != null && t.SlopedAngle < 1e-6)
                                                    {
                                                        // The reference segment goes through the same
                                                        // projection as the contour, with true in place of
                                                        // oi. The mark is always added with the last
                                                        // argument false, whatever the hole's status.
                                                        CompositeCurve mark = t.GetGeometryPlane2D(true, oj, referenceLine.ToPath()).ToPath3D().ToCompositeCurve();
                                                        mark.Color = compositeCurve.Color;
                                                        mark.EntityData = t.Cam3DMetadata;
                                                        mark.ColorMethod = colorMethodType.byEntity;
                                                        AddCadDrawingItem(mark, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, false);
                                                    }
                                                    AddFaceToolingControlPointMark(t, compositeCurve.Color);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Line line1 = new Line(new Segment2D());
                                            Line line2 = new Line(new Segment2D());
                                            // With offset 0 (cold cutting) the two lines form a
                                            // plus sign. With offset 3 (lap joint) they form an X.
                                            // For example, a start point of (10,20) gives
                                            // (7,20)-(13,20) and (10,23)-(10,17) for cold cutting.
                                            // For a lap joint it gives (7,17)-(13,23) and
                                            // (7,23)-(13,17).
                                            double offset = 0;
                                            if (t.Process == PartHoleProcess.Lap_Joint)
                                                offset = 3;
                                            // The cross is centred on the projected path's start
                                            // point, not on its bounding box, with arms reaching 3
                                            // units either way.
                                            line1.StartPoint = new Point3D(path2D.StartPoint.X - 3, path2D.StartPoint.Y - offset);
                                            line1.EndPoint = new Point3D(path2D.StartPoint.X + 3, path2D.StartPoint.Y + offset);
                                            line2.StartPoint = new Point3D(path2D.StartPoint.X - offset, path2D.StartPoint.Y + 3);
                                            line2.EndPoint = new Point3D(path2D.StartPoint.X + offset, path2D.StartPoint.Y - 3);
                                            int index = og.IndexOf(t.GetProperties());
                                            if (index > -1)
                                            {
                                                line1.Color = line2.Color = t.GetProperties().GetHoleColor(index);
                                            }
                                            else
                                            {
                                                // Unlike the contour branch, an unknown property
                                                // falls back to red, so the cross always has an
                                                // explicit colour.
                                                line1.Color = line2.Color = Color.Red;
                                            }
                                            line1.ColorMethod = line2.ColorMethod = colorMethodType.byEntity;
                                            line2.EntityData = t.Cam3DMetadata;
                                            line1.EntityData = t.Cam3DMetadata;
                                            AddCadDrawingItem(line1, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, false);
                                            AddCadDrawingItem(line2, t.Id, ToolingType.OBTAINED, eu.bst(7910), t.Plane, false);
                                        }

                                        // Every hole that reaches this point is recorded for
                                        // dimensioning, whatever its process or status.
                                        AddHoleDimensionMark(t, path2D.BoundingBox, tt, one, two, markedHoles);

                                        // A false result returns at once, so AddCotation never
                                        // runs for a cancelled pass.
                                        if (this.UpdateProgressBar() == false)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // tt is not passed on. AddCotation receives only the X centres, the offset
                    // points and the flat list of recorded holes.
                    AddCotation(part, one, two, markedHoles);
                }
            }
        }

        /// <summary>
        /// Adds one entry per hole to tt, one, two and holes1, creating a plane's list the first
        /// time that plane is seen. If t, box or tt is null, nothing is added, so the collections
        /// stay in step with each other.
        /// </summary>
        private void AddHoleDimensionMark(PartHole t, ValvoNia.Cad.Geometry.Geometry2D.BoundingBox2D box, Dictionary<PartPlane, List<string>> tt, Dictionary<PartPlane, List<double>> one, Dictionary<PartPlane, List<Point2D>> two, List<ValvoNia.Cad.Cam3D.Toolings.PartHole> holes1)
        {
            if (t != null)
                if (box != null)
                    if (tt != null)
                    {
                        Font font = new Font("Arial", 8);
                        font.Dispose();
                        if (!tt.ContainsKey(t.Plane))
                            tt.Add(t.Plane, new List<string>());
                        var center = box.MidPoint.X;
                        if (!one.ContainsKey(t.Plane))
                            one.Add(t.Plane, new List<double>());

                        // one holds each hole's bounding-box centre X, in the order the holes were
                        // visited on that plane.
                        one[t.Plane].Add(center);

                        PartPlane k = t.Plane;
                        var s = box.MidPoint.Y;
                        if (!two.ContainsKey(k))
                            two.Add(k, new List<Point2D>());
                        // The point sits on the hole's right edge at centre height, with Y rounded
                        // to 2 decimals. For example, a midpoint of (50, 12.3456) and a diameter
                        // of 8 give (54, 12.35).
                        two[t.Plane].Add(new Point2D(center + t.Diameter / 2, Math.Round(s,2)));
                        // holes1 is one list across all planes, while one and two are split by
                        // plane. Matching a hole to its entries therefore depends on both
                        // following the same visiting order.
                        holes1.Add(t);
                    }
        }
    }
}
#pragma warning restore CS0618
