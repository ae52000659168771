/*
 * Builds the snap-point data behind the viewport's analysis. InitializeAnalysis replaces every
 * collection used here with a new empty one, and the other three methods read and fill those
 * collections. AnalyzeEntities and AnalyzeCurves append each given line or curve to
 * analyzedEntities and analyzedCurves, take its new position in analyzedCurves as its curve index,
 * and make sure point lists keyed by entity and curve index exist. They then pass its points to
 * AddSnapPoint. GenerateSnapPoints pairs existing end and mid snap points near a plane and records
 * the corner where axis-parallel lines through them meet. Both analysis loops stop early once
 * stopAnalysis is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoRa.Graphics.Engines;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class
    ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        #region Methods 
        /// <summary>
        /// Does nothing unless entityIndex is non-negative, analyzedEntities is non-null and
        /// already holds more than entityIndex items, and lines is non-null and non-empty. The
        /// count check runs before any line is appended, so entityIndex 3 against a list of 3
        /// entries adds nothing.
        /// </summary>
        private void AnalyzeEntities(int entityIndex, List<Line> lines)
        {
            int cuIndex;

            if (entityIndex > -1)
            {
                if (analyzedEntities != null)
                    if (analyzedEntities.Count > entityIndex)
                    {
                        if (lines != null)
                            if (lines.Count > 0)
                                foreach (var line in lines)
                                {
                                    // stopAnalysis is checked before each line. Snap points already added
                                    // for earlier lines are kept when the loop returns early.
                                    if (stopAnalysis)
                                        return;
                                    // Each line is regenerated with 0.25 before it is stored, the
                                    // same value AnalyzeCurves uses.
                                    line.Regen(0.25);

                                    analyzedEntities.Add(line);
                                    analyzedCurves.Add(line);
                                    // Lines and curves share one numbering in analyzedCurves,
                                    // which grows across calls until InitializeAnalysis resets it.
                                    // If analyzedCurves held 5 items, this line gets index 5.
                                    cuIndex = analyzedCurves.Count - 1;

                                    // Lists keyed by entityIndex and cuIndex are created only when
                                    // missing, before AddSnapPoint is called. Existing lists are
                                    // reused, so repeated calls for the same entity keep adding to
                                    // the same lists.
                                    if (snapPointsByEntitiesAndCurves.ContainsKey(entityIndex) == false)
                                        snapPointsByEntitiesAndCurves.Add(entityIndex, new Dictionary<int, List<Point3D>>());

                                    if (snapPointsByEntitiesAndCurves[entityIndex].ContainsKey(cuIndex) == false)
                                        snapPointsByEntitiesAndCurves[entityIndex].Add(cuIndex, new List<Point3D>());

                                    if (snapPointsByEntities.ContainsKey(entityIndex) == false)
                                        snapPointsByEntities.Add(entityIndex, new List<Point3D>());

                                    if (snapPointsByCurves.ContainsKey(cuIndex) == false)
                                        snapPointsByCurves.Add(cuIndex, new List<Point3D>());


                                    // A line gives two End snaps and one Mid snap. Curves in
                                    // AnalyzeCurves get no Mid snap.
                                    AddSnapPoint(line.StartPoint, SnapPointType.End, entityIndex, cuIndex);
                                    AddSnapPoint(line.EndPoint, SnapPointType.End, entityIndex, cuIndex);
                                    AddSnapPoint(line.MidPoint, SnapPointType.Mid, entityIndex, cuIndex);

                                    // The line is intersected with every entity in Entities that
                                    // implements ICurve. Each intersection point is recorded as an
                                    // End snap under the same entity and curve index as the line.
                                    if (Entities?.Count > 0)
                                        foreach (var entity in Entities.Where(e => e is ICurve))
                                        {
                                            // The flag is also checked per entity, so the
                                            // intersection pass can be left halfway through a line
                                            // while that line's own snap points stay.
                                            if (stopAnalysis)
                                                return;

                                            var curve1 = (ICurve)entity;
                                            var intersectedPoints = line.IntersectWith(curve1, 0.0, true);
                                            for (int i = 0; i < intersectedPoints.Length; i++)
                                            {
                                                var ip = intersectedPoints[i];
                                                AddSnapPoint(ip, SnapPointType.End, entityIndex, cuIndex);
                                            }
                                        }
                                }
                    }
            }
        }
        /// <summary>
        /// Has the same preconditions as AnalyzeEntities, but each curve contributes only its start
        /// and end points, with no midpoint and no intersection pass.
        /// </summary>
        private void AnalyzeCurves(int entityIndex, List<Curve> curves)
        {
            int cuIndex;

            if (entityIndex > -1)
            {
                if (analyzedEntities != null)
                    if (analyzedEntities.Count > entityIndex)
                    {
                        if (curves != null)
                            if (curves.Count > 0)
                                foreach (var curve in curves)
                                {
                                    // stopAnalysis is checked before each curve. Curves already handled
                                    // keep their snap points.
                                    if (stopAnalysis)
                                        return;
                                    curve.Regen(0.25);

                                    analyzedEntities.Add(curve);
                                    analyzedCurves.Add(curve);
                                    // Uses the same shared index space as lines, taken from the
                                    // new length of analyzedCurves minus one.
                                    cuIndex = analyzedCurves.Count - 1;

                                    if (snapPointsByEntitiesAndCurves.ContainsKey(entityIndex) == false)
                                        snapPointsByEntitiesAndCurves.Add(entityIndex, new Dictionary<int, List<Point3D>>());

                                    if (snapPointsByEntitiesAndCurves[entityIndex].ContainsKey(cuIndex) == false)
                                        snapPointsByEntitiesAndCurves[entityIndex].Add(cuIndex, new List<Point3D>());

                                    if (snapPointsByEntities.ContainsKey(entityIndex) == false)
                                        snapPointsByEntities.Add(entityIndex, new List<Point3D>());

                                    if (snapPointsByCurves.ContainsKey(cuIndex) == false)
                                        snapPointsByCurves.Add(cuIndex, new List<Point3D>());


                                    // Both endpoints are recorded as End snaps. A closed curve
                                    // passes the same point twice.
                                    AddSnapPoint(curve.StartPoint, SnapPointType.End, entityIndex, cuIndex);
                                    AddSnapPoint(curve.EndPoint, SnapPointType.End, entityIndex, cuIndex);

                                }
                    }
            }
        }
        /// <summary>
        /// Runs only if snapPoints has a Perpendicular key, which InitializeAnalysis always adds.
        /// The work is quadratic in the number of end and mid points. _connectedSnapPoints is not
        /// cleared here, so results from repeated calls accumulate until InitializeAnalysis.
        /// </summary>
        private void GenerateSnapPoints(Plane plane)
        {
            // _currentPlane is cleared on every call, including when no perpendicular points are produced.
            _currentPlane[0] = null;
            _currentPlane[1] = null;

            if (snapPoints.ContainsKey(SnapPointType.Perpendicular))
            {

                var collect = new List<Point3D>();

                // ToList copies the current end and mid points into one fixed list, and both loops
                // index into that list.
                collect.AddRange(SnapEndPoints.ToList());
                collect.AddRange(SnapMidPoints.ToList());

                for (int i = 0; i < collect.Count; i++)
                {
                    var cem = collect[i];
                    // A point counts as lying on the plane when its distance is below 0.0001.
                    if (plane.DistanceTo(cem) < 0.0001)
                    {
                        for (int x = 0; x < collect.Count; x++)
                        {
                            if (x == i)
                                continue;

                            var cen = collect[x];
                            if (plane.DistanceTo(cem) < 0.0001)
                            {
                                // The points are cloned so the stored snap points are not moved.
                                // lineA runs from cem along the plane's X axis, and lineB runs
                                // from cen along its Y axis. Example: on the XY plane with cem
                                // (0,0,0) and cen (10,5,0), the lines meet at (10,0,0).
                                var p0 = cem.Clone() as Point3D;
                                p0.X += plane.AxisX.X;
                                p0.Y += plane.AxisX.Y;
                                p0.Z += plane.AxisX.Z;

                                var p1 = cen.Clone() as Point3D;
                                p1.X += plane.AxisY.X;
                                p1.Y += plane.AxisY.Y;
                                p1.Z += plane.AxisY.Z;

                                var lineA = new Segment3D(cem, p0);

                                var lineB = new Segment3D(cen, p1);

                                Point3D intPoint = null;
                                Point3D intPointB = null;
                                // A hit is kept only if the two output points coincide within
                                // 0.0001 and lie within 150 units of both cem and cen. In the
                                // example, (10,0,0) is 10 from cem and 5 from cen, so it is stored
                                // with both points.
                                if (Segment3D.Intersection(lineA, lineB, true, out intPoint, out intPointB))
                                {
                                    if (Point3D.Distance(intPoint, intPointB) < 0.0001 && Point3D.Distance(intPoint, cem) < 150.0 && Point3D.Distance(intPoint, cen) < 150.0)
                                    {
                                        // _connectedSnapPoints is keyed by the corner point. Every pair that
                                        // reaches an existing corner appends its two points, so
                                        // one key can hold several pairs, and a pair visited in
                                        // both orders can appear twice.
                                        if (_connectedSnapPoints.ContainsKey(intPoint) == false)
                                            _connectedSnapPoints.Add(intPoint, new List<Point3D>() { cem, cen });
                                        else
                                            _connectedSnapPoints[intPoint].AddRange(new List<Point3D>() { cem, cen });
                                    }
                                }
                                else
                                {
                                    // Reached only when Intersection returns false, not when a hit
                                    // fails the distance limits. The axes are then swapped: Y
                                    // through cem and X through cen.
                                    p0 = cem.Clone() as Point3D;
                                    p0.X += plane.AxisY.X;
                                    p0.Y += plane.AxisY.Y;
                                    p0.Z += plane.AxisY.Z;

                                    p1 = cen.Clone() as Point3D;
                                    p1.X += plane.AxisX.X;
                                    p1.Y += plane.AxisX.Y;
                                    p1.Z += plane.AxisX.Z;

                                    lineA = new Segment3D(cem, p0);

                                    lineB = new Segment3D(cen, p1);

                                    intPoint = null;
                                    intPointB = null;
                                    // Applies the same coincidence and 150-unit limits as the
                                    // first pairing, combined into one condition.
                                    if (Segment3D.Intersection(lineA, lineB, true, out intPoint, out intPointB)
                                        && Point3D.Distance(intPoint, intPointB) < 0.0001 && Point3D.Distance(intPoint, cem) < 150.0 && Point3D.Distance(intPoint, cen) < 150.0)
                                    {
                                        if (_connectedSnapPoints.ContainsKey(intPoint) == false)
                                            _connectedSnapPoints.Add(intPoint, new List<Point3D>() { cem, cen });
                                        else
                                            _connectedSnapPoints[intPoint].AddRange(new List<Point3D>() { cem, cen });
                                    }
                                }
                            }
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Discards all earlier analysis results. Each of the five snap types gets an empty list in
        /// both snapPoints and snapPoints3D.
        /// </summary>
        protected void InitializeAnalysis()
        {
            snapPoints = new Dictionary<SnapPointType, List<Point3D>>();

            snapPoints.Add(SnapPointType.End, new List<Point3D>());
            snapPoints.Add(SnapPointType.Mid, new List<Point3D>());
            snapPoints.Add(SnapPointType.Center, new List<Point3D>());
            snapPoints.Add(SnapPointType.Perpendicular, new List<Point3D>());
            snapPoints.Add(SnapPointType.Free, new List<Point3D>());

            _connectedSnapPoints = new Dictionary<Point3D, List<Point3D>>();

            snapPoints3D = new Dictionary<SnapPointType, List<devDept.Eyeshot.Entities.Point>>();

            snapPoints3D.Add(SnapPointType.End, new List<devDept.Eyeshot.Entities.Point>());
            snapPoints3D.Add(SnapPointType.Mid, new List<devDept.Eyeshot.Entities.Point>());
            snapPoints3D.Add(SnapPointType.Center, new List<devDept.Eyeshot.Entities.Point>());
            snapPoints3D.Add(SnapPointType.Perpendicular, new List<devDept.Eyeshot.Entities.Point>());
            snapPoints3D.Add(SnapPointType.Free, new List<devDept.Eyeshot.Entities.Point>());

            snapPointsByEntitiesAndCurves = new Dictionary<int, Dictionary<int, List<Point3D>>>();
            snapPointsByEntities = new Dictionary<int, List<Point3D>>();
            snapPointsByCurves = new Dictionary<int, List<Point3D>>();
            curvesBySnapPoints = new Dictionary<Point3D, List<Tuple<int, SnapPointType>>>();
            analyzedCurves = new List<devDept.Eyeshot.Entities.Entity>();
            analyzedEntities = new List<devDept.Eyeshot.Entities.Entity>();
            analyzedSolids = new List<devDept.Eyeshot.Entities.Entity>();

            // While dimensioning is active, one call either resets a pending action to None or,
            // when the action is already None, calls Computer4Dimensioning, never both.
            if (DimensioningActivated)
            {
                if (DimensioningAction != DimensioningAction.None)
                {
                    this.DimensioningAction = DimensioningAction.None;
                }
                else
                {
                    Computer4Dimensioning();
                }
            }

            // analysisInitialized is set last, after all collections exist.
            analysisInitialized = true;
        }
        #endregion


    }
}
