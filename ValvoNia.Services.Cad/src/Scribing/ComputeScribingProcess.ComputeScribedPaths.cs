/*
 * Turns a scribing path drawn on one part into groups of 3D curves on a target part, and fills a
 * flat curve table from grouped curves. ComputeScribedPaths moves the path into the target part's
 * coordinate system, then into a 2D frame of the path's plane. It passes the 2D curves to
 * ScribingOptions.GetOptimizedPath, choosing the variant by profile type, and lifts each returned
 * 2D path back through the same transformations in reverse order. It reads the shared
 * PartMatrices, Parts and PartFaces tables, which must hold the two part ids and the target face
 * id. CopyCurveGroups rebuilds CurveResults from CurveGroups only when one of the two enable flags
 * is set and HasCurveData is false.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cn;
using ValvoNia.Base;
using Jalvavel.Processes;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        #region privates
        /// <summary>
        /// Returns one curve list per non-empty 2D path from the optimizer, with every curve in the
        /// coordinate system of partDBId. endless is only passed on to the L and Z optimizer
        /// variants.
        /// </summary>
        private List<List<ICurve3D>> ComputeScribedPaths(int partDBId, int faceDBId, int targetPartDBId, int targetFaceDBId, List<ICurve3D> path3D, bool endless = false)
        {
            Matrix matrix = PartMatrices[partDBId];
            Part p = Parts[partDBId];
            p.GetPartProfileItem();
            p.GetProfile();
            p.GetDeformedState();
            Part part = Parts[targetPartDBId];
            PartProfileItem profileItem = part.GetPartProfileItem();
            part.GetProfile();
            Face3D face = PartFaces[targetPartDBId][targetFaceDBId];
            bool isYzPlane = false;
            bool needToCheckLocalRect = false;
            bool needToReverse = false;
            Path3D path = new Path3D();
            path.Curves = path3D;
            // Arcs are approximated by chords within UnpolygonizeArcChordal before the rectangle
            // and planarity tests below.
            if (path.ContainArcs()) path.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);
            if (face.GetPlane(true).IsYZ()) isYzPlane = true;

            // Net effect: for Box90 or Round profiles with a rectangular face outline and a
            // rectangular path, isYzPlane and needToReverse become true. needToCheckLocalRect is
            // also set when the face plane is YZ.
            if (part.GetProfile().Type == SectionType.Box90 || part.GetProfile().Type == SectionType.Round)
            {
                if (face.Outline.IsRectangle())
                {
                    if (path.IsRectangle())
                    {
                        needToReverse = true; isYzPlane = true;
                        if (face.GetPlane(true).IsYZ())
                        {
                            if (part.GetProfile().Type == SectionType.Box90 || part.GetProfile().Type == SectionType.Round)
                            {
                                if (face.Outline.IsRectangle())
                                {
                                    needToCheckLocalRect = true;
                                }
                            }
                        }
                    }
                }
            }
            // fromCADtoLocal carries curves from the source part's frame into the target part's
            // frame, and fromLocaltoCAD carries them back.
            CoordinateSystem3D cs1 = new CoordinateSystem3D(matrix);
            CoordinateSystem3D cs2 = new CoordinateSystem3D(PartMatrices[targetPartDBId]);
            Transformation3D fromCADtoLocal = cs1.ToAnotherCS(cs2);
            Transformation3D fromLocaltoCAD = cs2.ToAnotherCS(cs1);
            face.GetPlane(true);
            // Default path plane with Z and Y as its axes. It is kept only when the branch below
            // is skipped, so the identity fromOrig and toOrig also apply then.
            PlanarSurface ps = new PlanarSurface(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisY);
            Transformation3D planeToLocal = ps.CS.FromGlobalToLocal();
            Transformation3D planeToGlobal = ps.CS.FromLocalToGlobal();
            Transformation3D fromOrig = new Identity3D();
            Transformation3D toOrig = new Identity3D();

            // Entered when the face was not taken as YZ, or for a rectangular path on a Box90 or
            // Round face whose plane is not YZ. In that case the plane is fitted from the path
            // itself.
            if (!isYzPlane || (needToReverse && !needToCheckLocalRect))
            {
                Path3D orientedPath = new Path3D();
                // Curves are cloned before transforming so the caller's path3D curves are left
                // untouched here.
                foreach (ICurve3D crv in path.Curves) { ICurve3D crv3 = (ICurve3D)((ICloneable)crv).Clone(); crv3.TransformBy(fromCADtoLocal); orientedPath.Curves.Add(crv3); }
                PlanarSurface plane = null;
                orientedPath.IsPlanar(out plane);
                planeToLocal = plane.CS.FromGlobalToLocal();
                planeToGlobal = plane.CS.FromLocalToGlobal();
                Path3D p3 = (Path3D)orientedPath.Clone();
                p3.TransformBy(planeToLocal);
                // A quarter-turn frame is applied when the path's local box is wider than tall.
                // For example, a 200 by 50 box triggers it and a 50 by 200 box does not; toOrig
                // undoes the turn on the way back.
                if (p3.BoundingBox.Width > p3.BoundingBox.Height)
                {
                    PlanarSurface nps = new PlanarSurface(Point3D.Origin, Vector3D.AxisY, Vector3D.NegativeAxisX);
                    fromOrig = nps.CS.FromGlobalToLocal();
                    toOrig = nps.CS.FromLocalToGlobal();
                }

                // Bent profiles with breaks can still be treated as a YZ cross-cut when the path
                // spans the section at a part end.
                if (!isYzPlane && profileItem.ProfileType == ProfileType.Bent)
                {
                    bool hasBreaks = false;
                    PartToolings toolings = part.GetToolings();
                    if (toolings != null) hasBreaks = toolings.Breaks?.Count > 0;
                    if (hasBreaks && !face.GetPlane(true).IsYZ())
                    {
                        Path3D defaultSection = profileItem.GetDefaultSection(false);
                        if (defaultSection != null && defaultSection.Curves?.Count > 0 && defaultSection.Curves.Count == orientedPath.Curves.Count)
                        {
                            bool isCrossing = true;
                            Point3D first = null;
                            Point3D second = null;
                            foreach (ICurve3D crv in orientedPath.Curves)
                            {
                                // A start point counts as lying at a part end if it is within 0.5
                                // of X = 0 or X = Length. A third such point clears isCrossing.
                                if (Math.Abs(crv.StartPoint.X) < 0.5 || Math.Abs(crv.StartPoint.X - profileItem.Length) < 0.5)
                                {
                                    if (first == null) first = crv.StartPoint;
                                    else if (second == null) second = crv.StartPoint;
                                    else isCrossing = false;
                                }
                            }
                            if (isCrossing && first != null && second != null)
                            {
                                Vector3D direction = new Vector3D(second - first);
                                direction.Normalize();
                                // The line through the two end points must lie within 0.2 rad of
                                // perpendicular to the X axis. For example, (0,0,0) to (0,30,10)
                                // gives 90 degrees and keeps isCrossing.
                                if (Math.Abs(Math.Abs(Vector3D.AngleBetween(Vector3D.AxisX, direction)) - Math.PI / 2) > 0.2) isCrossing = false;
                                if (isCrossing) isYzPlane = true;
                            }
                        }
                    }
                }
            }

            Path2D crvs2d = new Path2D();

            List<Path2D> spsOptim = null;
            double depth = 0d;

            // The original path3D list is converted here, not the polygonized path.
            foreach (ICurve3D crv in path3D)
            {
                ICurve3D crv3 = (ICurve3D)((ICloneable)crv).Clone();
                crv3.TransformBy(fromCADtoLocal);
                crv3.TransformBy(planeToLocal);
                crv3.TransformBy(fromOrig);
                // depth ends as the last curve's start Z in the plane frame. Every output curve is
                // lifted back at this single Z, and it stays 0 when path3D is empty.
                depth = crv3.StartPoint.Z;
                crvs2d.Curves.Add(crv3.ToCurve2D());
            }
            // In the YZ, non-endless case, a path whose curve count equals GetCurvesNumber for its
            // profile also gets the profile-specific optimizer. Every other non-L, non-Z case
            // falls back to RectangularBarArea.
            if (isYzPlane)
            {
                if (!endless)
                {
                    if (part.GetProfile().Type == SectionType.L || part.GetProfile().Type == SectionType.Z
                        || ScribingOptions.GetCurvesNumber(part.GetProfile().Type) == path3D.Count)
                    {
                        spsOptim = ScribingOptions.GetOptimizedPath(part.GetProfile().Type, crvs2d);
                    }
                    else spsOptim = ScribingOptions.GetOptimizedPath(SectionType.RectangularBarArea, crvs2d);
                }
                else
                {
                    if (part.GetProfile().Type == SectionType.L || part.GetProfile().Type == SectionType.Z)
                    {
                        spsOptim = ScribingOptions.GetOptimizedPath(part.GetProfile().Type, crvs2d, endless);
                    }
                    else spsOptim = ScribingOptions.GetOptimizedPath(SectionType.RectangularBarArea, crvs2d);
                }
            }
            else
            {
                if (part.GetProfile().Type == SectionType.L || part.GetProfile().Type == SectionType.Z)
                {
                    spsOptim = ScribingOptions.GetOptimizedPath(part.GetProfile().Type, crvs2d, endless);
                }
                else spsOptim = ScribingOptions.GetOptimizedPath(SectionType.RectangularBarArea, crvs2d);
            }
            // path3ds is a reused buffer. Each group is copied into a new list because the Clear
            // at the next path would otherwise empty groups already returned.
            List<List<ICurve3D>> paths3d = new List<List<ICurve3D>>();
            List<ICurve3D> path3ds = new List<ICurve3D>();
            foreach (Path2D p2d in spsOptim)
            {
                path3ds.Clear();
                foreach (ICurve2D crv2 in p2d.Curves)
                {
                    ICurve3D crv3 = crv2.ToCurve3D(depth);
                    // The inverse transformations are applied in the reverse of the forward order:
                    // toOrig, then planeToGlobal, then fromLocaltoCAD.
                    crv3.TransformBy(toOrig);
                    crv3.TransformBy(planeToGlobal);
                    crv3.TransformBy(fromLocaltoCAD);
                    path3ds.Add(crv3);
                }
                if (path3ds.Count > 0)
                    paths3d.Add(new List<ICurve3D>(path3ds));
            }
            return paths3d;
        }
        /// <summary>
        /// Flattens each CurveGroups entry into one curve list per keyV, keyF and keyMatrix triple
        /// by appending the Item2 curves of every element in order. It does nothing when curve data
        /// already exists or CurveGroups is null or empty.
        /// </summary>
        private void CopyCurveGroups()
        {
            if (IsEnabled || IsEnabled2)
            {
                if (!HasCurveData)
                {
                    if (CurveGroups != null)
                    {
                        if (CurveGroups.Count > 0)
                        {
                            // A new table replaces any earlier CurveResults, so results reflect
                            // only the current CurveGroups.
                            CurveResults = new Dictionary<int, Dictionary<int, Dictionary<int, List<ICurve3D>>>>();
                            foreach (var keyV in CurveGroups.Keys)
                            {
                                if (!CurveResults.ContainsKey(keyV)) CurveResults.Add(keyV, new Dictionary<int, Dictionary<int, List<ICurve3D>>>());
                                foreach (var keyF in CurveGroups[keyV].Keys)
                                {
                                    if (!CurveResults[keyV].ContainsKey(keyF)) CurveResults[keyV].Add(keyF, new Dictionary<int, List<ICurve3D>>());
                                    foreach (var keyMatrix in CurveGroups[keyV][keyF].Keys)
                                    {
                                        // The list for a key triple is created even when its group
                                        // is empty, so every key in CurveGroups appears in
                                        // CurveResults.
                                        if (!CurveResults[keyV][keyF].ContainsKey(keyMatrix)) CurveResults[keyV][keyF].Add(keyMatrix, new List<ICurve3D>());
                                        if (CurveGroups[keyV][keyF][keyMatrix].Count > 0)
                                        {
                                            foreach (var k1 in CurveGroups[keyV][keyF][keyMatrix])
                                            {
                                                // Cancellation is checked once per group element and
                                                // aborts the whole copy with
                                                // OperationCanceledException.
                                                if (Cancel) throw new OperationCanceledException();
                                                // A failure while enumerating one element is logged
                                                // and the loop goes on. Curves appended before the
                                                // failure stay in the result.
                                                try
                                                {
                                                    foreach (ICurve3D crv in k1.Item2)
                                                        CurveResults[keyV][keyF][keyMatrix].Add(crv);
                                                }
                                                catch (Exception ex)
                                                {
                                                    this.OnLog(ex, "In ComputeExportedCurves within " + this.Name + " process.");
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
        }
        #endregion        
    }
}
