/*
 * Turns grouped 2D shapes on each part plane, with their per-curve chamfer lists, into toolings
 * added to the part: counterbored holes, contours with bevels, or milling pockets. For each group,
 * the shape with the largest bounding-box diagonal is first moved to index 0 together with its
 * chamfer list, so index 0 is treated as the outline and the rest as inner contours. Each accepted
 * curve becomes a Path3D, and its chamfers are trimmed by indexes the conversion reports.
 * Consecutive equal bevel chamfers are merged, and each merged chamfer's index is tagged on its
 * curves through ObjectData, so the link survives projection and alignment suppression.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Linq;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Analyzer3D
{
    public partial class ToolingsAnalyzer : IDisposable
    {
        #region Tooling Analyze
        /// <summary>
        /// Does nothing when aShapes is null. In each tuple, Item1 and Item2 are parallel lists:
        /// chamfer list k belongs to curve k. Both lists are reordered in place, so the caller's
        /// dictionary also ends up with the largest shape first.
        /// </summary>
        private void AddChamfers(Part aProject, Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>> aShapes = null, List<Entity> aProfiles = null)
        {
            if (aShapes != null)
            {
                // The profile and profile item are read once and used for thickness, section type
                // and sub-type, and the face plane sized by the item's length and width.
                Profile lProfile = aProject.GetProfile();
                PartProfileItem lProfileItem = aProject.GetPartProfileItem();

                // First : Put the largest shape of each group in first position
                foreach (PartPlane lPlane in aShapes.Keys)
                {
                    for (int i = 0; i < aShapes[lPlane].Count; i++)
                    {
                        // This array is a snapshot, so it must be rebuilt after any reordering of
                        // Item1 (see below), or the second pass would pair curves with the wrong
                        // chamfer lists.
                        ICurve[] lCurves = aShapes[lPlane][i].Item1.ToArray();

                        CompositeCurve lOuterShape = null;
                        devDept.Geometry.Size3D lMaxBoxSize = null;
                        // J holds the index of the largest shape; it stays 0 when the first shape
                        // is already the largest, and then no reordering happens.
                        int J = 0;

                        for (int c = 0; c < lCurves.Length; c++)
                        {
                            // Plain curves are wrapped in a CompositeCurve so every shape can be
                            // measured the same way through BoxSize.
                            CompositeCurve lShape = null;
                            if (lCurves[c] is CompositeCurve)
                                lShape = lCurves[c] as CompositeCurve;
                            else
                                lShape = new CompositeCurve(lCurves[c]);

                            // Each shape is regenerated with a 0.1 tolerance before its BoxSize is
                            // read.
                            lShape.Regen(0.1);

                            if (c == 0)
                                lMaxBoxSize = lShape.BoxSize;
                            else
                            {
                                // The comparison is strict, so on a tie the earlier shape wins.
                                // With diagonals 10, 25, 25, J ends as 1.
                                if (lShape.BoxSize.Diagonal > lMaxBoxSize.Diagonal)
                                {
                                    J = c;
                                    lMaxBoxSize = lShape.BoxSize;
                                }
                            }
                        }

                        // Curve and chamfer list are removed and reinserted at the same positions
                        // so they stay paired. With J = 2, [A, B, C] becomes [C, A, B], and the
                        // chamfer lists move the same way.
                        if (J > 0)
                        {
                            lOuterShape = aShapes[lPlane][i].Item1[J];
                            aShapes[lPlane][i].Item1.RemoveAt(J);
                            List<PartChamfer> lOuterChamfers = aShapes[lPlane][i].Item2[J];
                            aShapes[lPlane][i].Item2.RemoveAt(J);
                            aShapes[lPlane][i].Item1.Insert(0, lOuterShape);
                            aShapes[lPlane][i].Item2.Insert(0, lOuterChamfers);

                            lCurves = aShapes[lPlane][i].Item1.ToArray();
                        }

                        // Second : Calculate the paths with Chamfers
                        for (int c = 0; c < lCurves.Length; c++)
                        {
                            // After the reordering, only the first curve of a group is an outline;
                            // every later curve is an inner contour.
                            PartContourType lContourType = PartContourType.Outline;
                            if (c > 0)
                                lContourType = PartContourType.Inline;

                            // On the back web, outlines are skipped unless the section type is M;
                            // inner contours on the back web and all curves on other planes go on.
                            if (lPlane != PartPlane.BackWeb ||
                               (lPlane == PartPlane.BackWeb && lProfile.Type == SectionType.M) ||
                               (lPlane == PartPlane.BackWeb && lContourType == PartContourType.Inline))
                            {
                                CompositeCurve lFinalCompositeCurve = null;
                                if (lCurves[c] is CompositeCurve)
                                    lFinalCompositeCurve = lCurves[c] as CompositeCurve;
                                else
                                    lFinalCompositeCurve = new CompositeCurve(lCurves[c]);

                                // The default depth is the profile thickness for this plane,
                                // sampled at the origin point.
                                double lNormalLength = lProfile.GetThickness(new Point3D(), lPlane);

                                // For U2, I2 and T2 sub-types the flanges use the minimum flange
                                // thickness. T2 webs use the minimum web thickness instead.
                                if ((lProfile.SubType == SectionSubType.U2 || lProfile.SubType == SectionSubType.I2 || lProfile.SubType == SectionSubType.T2) &&
                                    (lPlane == PartPlane.TopFlange || lPlane == PartPlane.BottomFlange))
                                {
                                    lNormalLength = lProfile.GetMinFlangeThickness(false);
                                }
                                else
                                {
                                    if (lProfile.SubType == SectionSubType.T2 && (lPlane == PartPlane.FrontWeb || lPlane == PartPlane.BackWeb))
                                    {
                                        lNormalLength = (lProfile as T2_Profile).GetMinWebThickness(true);
                                    }
                                }

                                // The plane normal is kept unscaled for outlines. For inner
                                // contours it is scaled by the first chamfer's heel height when
                                // that chamfer is a bevel prep with a positive heel; otherwise it
                                // is scaled by the thickness.
                                Vector3D nor = Cam3DHelper.GetNormal(lPlane);
                                List<PartChamfer> lChamfers = aShapes[lPlane][i].Item2[c];

                                if (lContourType == PartContourType.Inline)
                                {
                                    if (lChamfers != null && lChamfers.Count > 0 && lChamfers[0].Type == PartChamferType.BevelPrep && lChamfers[0].HeelHeight > 0)
                                    {
                                        nor.X *= lChamfers[0].HeelHeight;
                                        nor.Y *= lChamfers[0].HeelHeight;
                                        nor.Z *= lChamfers[0].HeelHeight;

                                    }
                                    else
                                    {
                                        nor.X *= lNormalLength;
                                        nor.Y *= lNormalLength;
                                        nor.Z *= lNormalLength;
                                    }
                                }

                                // This is true for outlines, or when the scaled normal reaches the
                                // thickness within precision, so the cut goes through. For
                                // example, thickness 10 and a scaled normal length of 4 give
                                // false, and the contour becomes a partial-depth milling.
                                bool lSmallToThick = lContourType == PartContourType.Outline || lNormalLength < nor.Length || Math.Abs(lNormalLength - nor.Length) < analyzerOptions.Precision;

                                // Through-cut curves are dropped on the back web unless the
                                // section type is M, and on the bottom flange for L profiles.
                                // Partial-depth curves always continue.
                                if (!lSmallToThick ||
                                  ((lPlane != PartPlane.BackWeb || lProfile.Type == SectionType.M) &&
                                   (lPlane != PartPlane.BottomFlange || lProfile.Type != SectionType.L)))
                                {
                                    List<int> lChamferRemoveIndexes = new List<int>();
                                    // GetPath3D fills lChamferRemoveIndexes with positions of
                                    // chamfers that no longer match a path curve.
                                    Path3D lPath3D = EyeshotHelper.GetPath3D(lFinalCompositeCurve, analyzerOptions.NurbsLength, lChamferRemoveIndexes, analyzerOptions.Precision, Cam3DHelper.GetNormal(lPlane));
                                    List<PartChamfer> lFinalChamfers = new List<PartChamfer>();

                                    if (lChamfers != null && lChamfers.Count > 0)
                                        lFinalChamfers.AddRange(lChamfers.ToList());

                                    // Indexes are sorted and removed from the highest down, so
                                    // earlier removals don't shift later ones. Removing [1, 3]
                                    // from five chamfers deletes index 3 first, then index 1.
                                    lChamferRemoveIndexes.Sort();

                                    if (lFinalChamfers.Count > 0)
                                        for (int ci = lChamferRemoveIndexes.Count - 1; ci >= 0; ci--)
                                            lFinalChamfers.RemoveAt(lChamferRemoveIndexes[ci]);

                                    List<PartChamfer> lMergeChamfers = null;

                                    // lFinalChamfers is always created above, so lMergeChamfers is
                                    // always a list from here on.
                                    if (lFinalChamfers != null)
                                    {
                                        lMergeChamfers = new List<PartChamfer>();

                                        for (int cm = 0; cm < lFinalChamfers.Count; cm++)
                                        {
                                            PartChamfer lChamfer = lFinalChamfers[cm];

                                            // PartChamfer is a reference type, so this resets
                                            // CurvesId on the caller's own chamfer objects. Each
                                            // chamfer then points at its own position, which
                                            // matches the path curve index.
                                            lChamfer.CurvesId.Clear();
                                            lChamfer.CurvesId.Add(cm); // index du path3dcurve

                                            // Only BevelPrep chamfers are merged. Curves with
                                            // other chamfer types get no merged entry and so no
                                            // ObjectData tag later.
                                            if (lChamfer.Type == PartChamferType.BevelPrep)
                                            {
                                                if (lMergeChamfers.Count == 0)
                                                {
                                                    lMergeChamfers.Add(lChamfer.Clone() as PartChamfer);
                                                }
                                                else
                                                {
                                                    var lLastMergeChamfer = lMergeChamfers.Last();

                                                    // A chamfer extends the last merged one when its
                                                    // properties are equal and its curve directly
                                                    // follows. Equal chamfers at 0, 1 and 2 give one
                                                    // merged chamfer with CurvesId [0, 1, 2].
                                                    if (lLastMergeChamfer != null && lChamfer.EqualsProperties(lLastMergeChamfer) && lMergeChamfers.Last().CurvesId.Last() == cm - 1)
                                                    {
                                                        lLastMergeChamfer.CurvesId.Add(cm); // index du path3dcurve
                                                    }
                                                    else
                                                    {
                                                        // On a closed contour the final chamfer may continue
                                                        // the first run. If it equals the first merged
                                                        // chamfer and that run starts at curve 0, its index
                                                        // is put at the front. For chamfers A, B, B, A this
                                                        // gives A [3, 0] and B [1, 2].
                                                        if (cm == lFinalChamfers.Count - 1)
                                                        {
                                                            var lLastChamfer = lMergeChamfers.First();

                                                            if (lLastChamfer != null && lChamfer.EqualsProperties(lLastChamfer) && lLastChamfer.CurvesId.First() == 0)
                                                            {
                                                                lLastChamfer.CurvesId.Insert(0, cm); // index du path3dcurve
                                                            }
                                                            else
                                                            {
                                                                lMergeChamfers.Add(lChamfer.Clone() as PartChamfer);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            lMergeChamfers.Add(lChamfer.Clone() as PartChamfer);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Empty or null paths produce no tooling.
                                    if (lPath3D != null && lPath3D.Curves.Count > 0)
                                    {
                                        // The path is projected onto the profile face of this
                                        // plane, sized by the item's length and width.
                                        ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface lPlanarSurface = lProfile.GetFace(lPlane, true, lProfileItem.Length, lProfileItem.Width).GetPlane(true);
                                        lPath3D.ProjectTo(lPlanarSurface);

                                        if (lFinalChamfers != null)
                                        {
                                            // Each curve is tagged with its merged chamfer index
                                            // before SuppressAlignments, which can merge curves
                                            // and renumber them. The tags are the only link left
                                            // afterwards.
                                            for (int ci = 0; ci < lMergeChamfers.Count; ci++)
                                            {
                                                foreach (int e in lMergeChamfers[ci].CurvesId)
                                                    lPath3D.Curves[e].ObjectData = ci;
                                            }
                                        }
                                        lPath3D.SuppressAlignments(1E-06);
                                        // CurvesId is rebuilt from the surviving tags. Untagged
                                        // curves, or those with a negative tag, stay unassigned.
                                        if (lMergeChamfers != null && lMergeChamfers.Count > 0)
                                        {
                                            foreach (PartChamfer p in lMergeChamfers)
                                                p.CurvesId.Clear();

                                            for (int j = 0; j < lPath3D.Curves.Count; j++)
                                            {
                                                if (lPath3D.Curves[j].ObjectData != null && lPath3D.Curves[j].ObjectData is int)
                                                {
                                                    int index = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(lPath3D.Curves[j].ObjectData);

                                                    if (index > -1)
                                                        lMergeChamfers[index].CurvesId.Add(j);
                                                }
                                            }
                                        }

                                        // An inner contour whose first merged chamfer is a bevel
                                        // prep becomes a counterbored drilled hole instead of a
                                        // bevelled contour.
                                        if (lMergeChamfers != null && lMergeChamfers.Count > 0 && lContourType == PartContourType.Inline && lMergeChamfers[0].Type == PartChamferType.BevelPrep)
                                        {
                                            PartHole lPartHole = new PartHole();
                                            PartHoleOption lPartHoleOption = new PartHoleOption(PartHoleOptionType.Counterbore);
                                            lPartHole.Options.Add(lPartHoleOption);

                                            // A top-side chamfer gives a counterbore on the front
                                            // side, and any other side gives one on the back. The
                                            // plane is the same in both branches.
                                            if (lMergeChamfers[0].Side == PartChamferSide.Top)
                                            {
                                                lPartHole.Plane = lPlane;
                                                lPartHoleOption.Side = PartHoleOptionSide.Front;
                                            }
                                            else
                                            {
                                                lPartHole.Plane = lPlane;
                                                lPartHoleOption.Side = PartHoleOptionSide.Back;
                                            }

                                            // Plates take the diameter from the path's
                                            // bounding-box height. Other profiles use twice
                                            // (CircleRadius − HeelWidth): a radius of 12 and a
                                            // heel width of 2 give 20. Values are rounded to 4
                                            // decimals.
                                            if (lProfile.Type == SectionType.Plate)
                                                lPartHole.Diameter = ValvoNia.Base.Tools.Math.Round(lPath3D.BoundingBox.Height, 4, false);
                                            else
                                                lPartHole.Diameter = ValvoNia.Base.Tools.Math.Round((lPath3D.CircleRadius - lMergeChamfers[0].HeelWidth) * 2, 4, false);

                                            lPartHole.Origin = ToolingOrigin.Imported;
                                            lPartHole.Geometry = PartHoleGeometry.Circle;
                                            lPartHole.Process = PartHoleProcess.Drilling;
                                            lPartHole.Status = ToolingStatus.Normal;
                                            // The hole is referenced at the middle of the
                                            // projected path's bounding box.
                                            lPartHole.RefPoints = new PartHoleRefPoints(lPartHole, lPartHole.Plane, PartHoleReference.Undefined, lPath3D.BoundingBox.MidPoint, 0);
                                            // Counterbore values come from the first merged
                                            // chamfer. The cone depth is the heel height, and the
                                            // diameter is the hole diameter plus twice the heel
                                            // width (20 + 4 = 24). The depth is thickness − cone
                                            // depth − heel position: thickness 10, heel height 3
                                            // and position 1 give 6.
                                            lPartHoleOption.ConeDepth = ValvoNia.Base.Tools.Math.Round(lMergeChamfers[0].HeelHeight, 4, false);
                                            lPartHoleOption.Diameter = ValvoNia.Base.Tools.Math.Round(lPartHole.Diameter + (2 * lMergeChamfers[0].HeelWidth), 4, false);
                                            lPartHoleOption.Depth = ValvoNia.Base.Tools.Math.Round(lNormalLength - lPartHoleOption.ConeDepth - lMergeChamfers[0].HeelPosition, 4, false);

                                            aProject.AddTooling(lPartHole);

                                            // A non-circular opening also gets an inner contour
                                            // tooling, because a circular hole alone can't
                                            // describe it. After adding it, the path is
                                            // unpolygonized with the arc chordal parameter on this
                                            // plane.
                                            if (!lPath3D.IsCircle(1E-06))
                                            {
                                                // Tooling : Contour
                                                PartContour lPartContour = new PartContour(lContourType, lPlane, lPath3D);
                                                lPartContour.Origin = ToolingOrigin.Imported;
                                                lPartContour.Process = PartContourProcess.Undefined;
                                                lPartContour.Status = ToolingStatus.Normal;
                                                lPartContour.ToolingType = ToolingType.Contour;
                                                aProject.AddTooling(lPartContour);
                                                lPartContour.Path3D.Unpolygonize(Param.UnpolygonizeArcChordal, Cam3DHelper.GetPlane(lPlane));
                                            }
                                        }
                                        else
                                        {
                                            // Through-cuts become a contour plus bevels. The path
                                            // is first rebuilt by GetWithoutMultiArcs, which also
                                            // receives the merged chamfers.
                                            if (lSmallToThick)
                                            {
                                                lPath3D = Cam3DHelper.GetWithoutMultiArcs(lPath3D, Cam3DHelper.GetPlane(lPlane), lMergeChamfers, analyzerOptions.Precision);

                                                // Tooling : Contour
                                                PartContour lPartContour = new PartContour(lContourType, lPlane, lPath3D);
                                                lPartContour.Origin = ToolingOrigin.Imported;
                                                lPartContour.Process = PartContourProcess.Undefined;
                                                lPartContour.Status = ToolingStatus.Normal;
                                                lPartContour.ToolingType = ToolingType.Contour;
                                                // The contour is added before the chamfers, and its
                                                // Id is then set as ContourId on each merged chamfer
                                                // so the bevels point at it.
                                                aProject.AddTooling(lPartContour);

                                                // Tooling : Bevels
                                                aProject.AddToolings(lMergeChamfers);

                                                foreach (var lMergeChamfer in lMergeChamfers)
                                                    lMergeChamfer.ContourId = lPartContour.Id;
                                            }
                                            else
                                            {
                                                // Tooling : Mill
                                                PartMilling lPartMilling = new PartMilling();
                                                lPartMilling.Origin = ToolingOrigin.Imported;
                                                lPartMilling.Path3D = lPath3D;
                                                lPartMilling.Plane = lPlane;
                                                lPartMilling.Status = ToolingStatus.Normal;
                                                lPartMilling.Depth = nor.Length;
                                                aProject.AddTooling(lPartMilling);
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
        #endregion
    }
}
