/*
 * Builds entities for a 2D part preview: an origin symbol on each plane that has a bounding box,
 * and the part's holes on visible faces. AddHoleEntities walks the part's holes, skips those whose
 * plane is hidden, absent from the profile or without a bounding box, projects each contour to 2D
 * and adds either a coloured outline (or a thin disc) with its axis, or a small cross marker. Each
 * hole that is drawn also feeds its bounding-box centre into per-plane lists through
 * PopulateHoleDrawing, and writeHoleInDrawing consumes those lists once the loop ends. The methods
 * share the outlines, bboxByPlane, part, profile and holes fields, and they rely on AddEntity to
 * tag and place each entity on its plane.
 */
using Point2D = devDept.Geometry.Point2D;
using devDept.Eyeshot;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
using Segment2D = devDept.Geometry.Segment2D;
using Point3D = devDept.Geometry.Point3D;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Fnc;
using System;
using System.Collections.Generic;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        #region draw methods
        /// <summary>
        /// Draws a cross of two lines and a circle at the local origin of every plane in
        /// bboxByPlane, and draws nothing when outlines or bboxByPlane is null. The circle radius
        /// scales with the profile item length, and each line runs 3 units past the circle on both
        /// sides.
        /// </summary>
        protected virtual void AddOriginSymbol()
        {
            double origin_offset = 0;
            if (outlines != null && bboxByPlane != null)
            {
                // A length of exactly 5 takes the else branch. Length 20 gives radius 15 and lines
                // from -18 to 18, while length 4 gives radius 5 and lines from -8 to 8.
                if (part.GetProfileItem().Length > 5)
                    origin_offset = part.GetProfileItem().Length * 0.75;
                else
                    origin_offset = 5;
                double delta = origin_offset + 3;
                foreach (PartPlane plane in bboxByPlane.Keys)
                {
                    // Coordinates are local to the origin at z = 0, and the target plane is passed
                    // separately to AddEntity. New Line and Circle objects are built on every
                    // pass, so no entity instance is shared between planes.
                    var a = new Line(-(delta), 0, 0, delta, 0, 0);
                    var b = new Line(0, -(delta), 0, 0, delta, 0);
                    var h = new Circle(0, 0, 0, origin_offset);
                    // The symbol has no tooling, so it is added with id -1.
                    AddEntity(a, -1, ToolingType.ORIGIN_SYMBOL, DataConstants.CAM3D_OBJECT, plane, false);
                    AddEntity(b, -1, ToolingType.ORIGIN_SYMBOL, DataConstants.CAM3D_OBJECT, plane, false);
                    AddEntity(h, -1, ToolingType.ORIGIN_SYMBOL, DataConstants.CAM3D_OBJECT, plane, false);
                }
            }
        }
        /// <summary>
        /// Adds preview entities for every hole of the part and then writes the collected hole
        /// centres into the drawing. Nothing happens when the part has no holes or when
        /// RefreshProgressBar returns false. The holes list is replaced on each run before any
        /// entity is added.
        /// </summary>
        private void AddHoleEntities()
        {
            // Reused by both the standard and the special or marking branch to look up the hole's
            // colour.
            int process_color_index;
            if (part.GetToolings().Holes != null && part.GetToolings().Holes.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("Holes"));
                if (RefreshProgressBar())
                {
                    holes = new List<Entity>();
                    AddGeneralBlueKey();
                    Dictionary<PartPlane, List<string>> holesIDList = new Dictionary<PartPlane, List<string>>();
                    Dictionary<PartPlane, List<double>> holesCenterXList = new Dictionary<PartPlane, List<double>>();
                    Dictionary<PartPlane, List<Tuple<Point2D, double>>> holesCenterXandYList = new Dictionary<PartPlane, List<Tuple<Point2D, double>>>();

                    foreach (PartHole tooling in part.GetToolings().Holes)
                    {
                        // Only the first option decides the hole's option type. Without options, a
                        // default option is used, and its type is then compared against
                        // REVIT_IMPORT.
                        PartHoleOption option = new PartHoleOption();
                        if (tooling.Options != null && tooling.Options.Count > 0)
                            option = tooling.Options[0];
                        // A plane missing from VisibleFaces counts as hidden. A hole needs a
                        // visible face, a face on the profile and an entry in bboxByPlane, or it
                        // is skipped entirely and is left out of the drawing lists.
                        if (FaceVisibility.VisibleFaces.ContainsKey(tooling.Plane))
                        {
                            if (FaceVisibility.VisibleFaces[tooling.Plane])
                            {
                                if (profile.HasFace(tooling.Plane))//don't show holes in planes which areen't visible
                                {
                                    if (bboxByPlane.ContainsKey(tooling.Plane))
                                    {
                                        Path3D contour3D = tooling.GetContour(true);
                                        // Projects the 3D contour onto the plane's 2D view with
                                        // the same transformation and negative-view settings that
                                        // are used for the reference line below. A null result
                                        // skips the hole.
                                        Path2D contour = tooling.GetGeometryPlane2D(useTransformation, reverseNegativeView, contour3D);
                                        if (contour != null)
                                        {
                                            var cc2D = contour.ToPath3D().ToCompositeCurve();
                                            #region Standard
                                            // Holes with process NONE or MARKING fall through to
                                            // the cross-marker branch below.
                                            if (tooling.Process != PartHoleProcess.NONE && tooling.Process != PartHoleProcess.MARKING)
                                            {
                                                #region Holes
                                                //Check if the current hole has a color defined
                                                process_color_index = partHoleProperties.IndexOf(tooling.GetProperties());
                                                // The colour is set only when the hole's properties
                                                // appear in partHoleProperties. ColorMethod is
                                                // switched to byEntity either way, so an unmatched
                                                // hole shows the curve's own default colour.
                                                if (process_color_index > -1)
                                                {
                                                    cc2D.Color = tooling.GetProperties().GetHoleColor(process_color_index);
                                                }
                                                cc2D.ColorMethod = colorMethodType.byEntity;

                                                if (cc2D != null)
                                                {
                                                    if (cc2D.CurveList != null && cc2D.CurveList.Count > 0)
                                                    {
                                                        if (option.Type != PartHoleOptionType.REVIT_IMPORT)
                                                        {
                                                            // Remaining holes are added normally. CutByPrism
                                                            // holes are added with the last flag set to true,
                                                            // and only when machined solids are not being shown.
                                                            // A hole with any other status gets no outline but
                                                            // still gets its axis and process tooling.
                                                            if (tooling.Status == ToolingStatus.Remaining)
                                                            {
                                                                cc2D.EntityData = tooling.Cam3DMetadata;
                                                                AddEntity(cc2D, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, false);
                                                            }
                                                            else if (tooling.Status == ToolingStatus.CutByPrism)
                                                            {
                                                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids)
                                                                {
                                                                    cc2D.EntityData = tooling.Cam3DMetadata;
                                                                    AddEntity(cc2D, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, true);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Imported holes are drawn as a solid disc of radius
                                                            // Diameter / 2, extruded by 1, centred on the
                                                            // midpoint of the contour's bounding box rather than
                                                            // on the contour itself.
                                                            Solid prism3D = Region.CreateCircle(Plane.XY, new Point2D(contour.BoundingBox.MidPoint.X, contour.BoundingBox.MidPoint.Y), tooling.Diameter / 2).ExtrudeAsSolid(1, 0);
                                                            // Takes the colour already chosen for the outline,
                                                            // so the disc matches the hole's process colour.
                                                            prism3D.Color = cc2D.Color;
                                                            prism3D.ColorMethod = colorMethodType.byEntity;
                                                            if (tooling.Status == ToolingStatus.Remaining)
                                                            {
                                                                prism3D.EntityData = tooling.Cam3DMetadata;
                                                                AddEntity(prism3D, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, false);

                                                            }
                                                            else if (tooling.Status == ToolingStatus.CutByPrism)
                                                            {
                                                                if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids)
                                                                {
                                                                    prism3D.EntityData = tooling.Cam3DMetadata;
                                                                    AddEntity(prism3D, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, true);
                                                                }
                                                            }
                                                        }
                                                        #endregion

                                                        #region add axis and drawing
                                                        Segment3D referenceLine = tooling.GetReferenceLine();
                                                        // The axis is drawn only when the hole has a
                                                        // reference line and SlopedAngle is below 1e-6, so
                                                        // holes with a positive slope get no axis line.
                                                        if (referenceLine != null && tooling.SlopedAngle < 0.000001)
                                                        {
                                                            // Projected with the same settings as the contour,
                                                            // so the axis lines up with the hole outline on the
                                                            // same plane.
                                                            var entt = tooling.GetGeometryPlane2D(useTransformation, reverseNegativeView, referenceLine.ToPath()).ToPath3D().ToCompositeCurve();
                                                            entt.ColorMethod = colorMethodType.byEntity;
                                                            entt.Color = cc2D.Color;
                                                            entt.EntityData = tooling.Cam3DMetadata;
                                                            AddEntity(entt, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, false);
                                                        }
                                                        #endregion
                                                        // Runs for every standard hole whose curve list is
                                                        // non-empty, whatever its status or option type.
                                                        VisualizeProcessTooling(tooling, cc2D.Color);
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Special Process and Marking
                                            else
                                            {
                                                // Draws two 6-unit lines crossing at the contour's
                                                // start point. For a special process, offsetLine is
                                                // 0, so line1 runs from (x-3, y) to (x+3, y) and
                                                // line2 from (x, y+3) to (x, y-3), which makes a
                                                // plus sign. For MARKING, offsetLine is 3, so the
                                                // lines run (x-3, y-3) to (x+3, y+3) and (x-3, y+3)
                                                // to (x+3, y-3), which makes an X.
                                                var line1 = new Line(new Segment2D());
                                                var line2 = new Line(new Segment2D());
                                                var offsetLine = 0.0;
                                                if (tooling.Process == PartHoleProcess.MARKING)
                                                    offsetLine = 3.0;
                                                line1.StartPoint = new Point3D(contour.StartPoint.X - 3, contour.StartPoint.Y - offsetLine);
                                                process_color_index = partHoleProperties.IndexOf(tooling.GetProperties());
                                                if (process_color_index > -1)
                                                {
                                                    line1.Color = line2.Color = tooling.GetProperties().GetHoleColor(process_color_index);
                                                }
                                                else
                                                {
                                                    // Falls back to red when the hole's properties are
                                                    // not in partHoleProperties.
                                                    line1.Color = line2.Color = System.Drawing.Color.Red;
                                                }

                                                line2.EndPoint = new Point3D(contour.StartPoint.X + offsetLine, contour.StartPoint.Y - 3);
                                                line2.StartPoint = new Point3D(contour.StartPoint.X - offsetLine, contour.StartPoint.Y + 3);
                                                line1.EndPoint = new Point3D(contour.StartPoint.X + 3, contour.StartPoint.Y + offsetLine);

                                                line1.ColorMethod = line2.ColorMethod = colorMethodType.byEntity;
                                                line1.EntityData = tooling.Cam3DMetadata;
                                                line2.EntityData = tooling.Cam3DMetadata;
                                                AddEntity(line1, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, false);
                                                AddEntity(line2, tooling.Id, ToolingType.Hole, DataConstants.CAM3D_OBJECT, tooling.Plane, false);
                                            }
                                            #endregion

                                            // Both branches record the hole's centre, so every
                                            // hole that reaches this point appears in the drawing
                                            // lists.
                                            PopulateHoleDrawing(tooling, contour.BoundingBox, holesIDList, holesCenterXList, holesCenterXandYList);
                                            // Cancelling through the progress bar returns at once.
                                            // Entities already added stay, and writeHoleInDrawing
                                            // is not called.
                                            if (UpdateProgressBar() == false) return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Runs only after every hole has been processed, because it needs the complete
                    // per-plane centre lists.
                    writeHoleInDrawing(holesCenterXList, holesCenterXandYList);
                }
            }
        }
        #endregion

        #region draw in drawing 
        /// <summary>
        /// Appends one entry per hole to the per-plane lists, creating a plane's list on first use,
        /// and does nothing if tooling, the bounding box or plane_idList is null. The X centre is
        /// stored unrounded, while the paired point's Y is rounded to 2 decimals. For example, a
        /// midpoint of (12.3456, 7.891) stores 12.3456 in the X list and (12.3456, 7.89) in the
        /// tuple list.
        /// </summary>
        private void PopulateHoleDrawing(PartHole tooling, BoundingBox2D BoundingBox, Dictionary<PartPlane, List<string>> plane_idList, Dictionary<PartPlane, List<double>> holesCenterXList, Dictionary<PartPlane, List<Tuple<Point2D, double>>> holesCenterXandYList)
        {
            if (tooling != null)
            {
                if (BoundingBox != null)
                {
                    if (plane_idList != null)
                    {
                        if (plane_idList.ContainsKey(tooling.Plane) == false)
                            plane_idList.Add(tooling.Plane, new List<string>());

                        var centerPoint = BoundingBox.MidPoint.X;
                        if (holesCenterXList.ContainsKey(tooling.Plane) == false)
                            holesCenterXList.Add(tooling.Plane, new List<double>());
                        holesCenterXList[tooling.Plane].Add(centerPoint);

                        var centerYPoint = BoundingBox.MidPoint.Y;
                        if (holesCenterXandYList.ContainsKey(tooling.Plane) == false)
                            holesCenterXandYList.Add(tooling.Plane, new List<Tuple<Point2D, double>>());
                        // The width comes from the tooling's 3D path bounding box, not from the 2D
                        // box passed in, so it does not depend on the projection.
                        holesCenterXandYList[tooling.Plane].Add(new Tuple<Point2D, double>(new Point2D(centerPoint, Math.Round(centerYPoint, 2)), tooling.Path3D.BoundingBox.Width));
                    }
                }
            }
        }
        #endregion
    }
}
