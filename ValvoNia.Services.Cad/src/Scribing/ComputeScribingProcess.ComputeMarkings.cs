/*
 * Computes scribing marks for each stored curve path and collects them, per part, 2D curve and 3D
 * path id, into MarkedPoints. ComputeMarkings walks the nested CurveResults, filters paths by
 * PartPlaneFlags and PartPaths, and calls ComputeSegmentMarkings for each one. That method builds
 * the path's bounding rectangle in the other part's plane, turns its four edges into
 * segment-and-frame pairs in the main part's coordinates, and asks ComputeOtherPartMarkingProcess
 * for a location on the scribe faces. Points on a part whose deformation is done can then be
 * mapped through the inverse face transformation. One Eyeshot Design environment is shared by all
 * these calls and disposed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using devDept.Eyeshot;
using devDept.Eyeshot.Control;

using ValvoNia.Cad;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Scribing;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess : Jalvavel.Processes.ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        /// <summary>
        /// Rebuilds MarkedPoints from scratch on each run that passes the guards; when disabled,
        /// when HasCurveData is true, or when CurveResults is null or empty, it returns at once and
        /// MarkedPoints keeps whatever it held before.
        /// </summary>
        void ComputeMarkings()
        {
            if (!IsEnabled)
                return;
            if (HasCurveData)
                return;
            if (CurveResults != null && CurveResults.Count > 0)
            {
                // The Design is created once and handed to every ComputeSegmentMarkings call; the
                // finally block disposes it even when a cancellation escapes the loops.
                Design d = global::ValvoNia.Cad.Graphics.EyeshotHelper.Build3DEnvironment();
                try
                {
                    // Only paths that yield at least one non-null point get entries; the nested
                    // levels are created lazily where points are stored.
                    MarkedPoints = new Dictionary<int, Dictionary<int, Dictionary<int, List<Tuple<Point3D, double>>>>>();
                    foreach (var idPartPourM in CurveResults.Keys)
                    {
                        foreach (var idCurve2D in CurveResults[idPartPourM].Keys)
                        {
                            foreach (var idPath3D in CurveResults[idPartPourM][idCurve2D].Keys)
                            {
                                // Cancellation is checked per path and per point. The
                                // OperationCanceledException is thrown inside the per-path try, and
                                // the catch there rethrows it so the whole method cancels.
                                if (base.Cancel)
                                    throw new OperationCanceledException();
                                try
                                {
                                    if (CurveResults[idPartPourM][idCurve2D][idPath3D] != null && CurveResults[idPartPourM][idCurve2D][idPath3D].Count > 0)
                                    {
                                        var curves = CurveResults[idPartPourM][idCurve2D][idPath3D];
                                        // Item2 of the plane flags gates the whole pair of part
                                        // and 2D curve; Item1 is the plane used in the skip checks
                                        // below and passed on to the marking process.
                                        if (PartPlaneFlags[idPartPourM][idCurve2D].Item2)
                                        {
                                            if (PartPaths.ContainsKey(idPartPourM) && PartPaths[idPartPourM].ContainsKey(idCurve2D) && PartPaths[idPartPourM][idCurve2D].ContainsKey(idPath3D) && PartPaths[idPartPourM][idCurve2D][idPath3D] != null && PartPaths[idPartPourM][idCurve2D][idPath3D].Count > 0)
                                            {
                                                // Paths whose plane flag is zero, Any or NotIdentify
                                                // produce no marks and are skipped before any
                                                // geometry is computed.
                                                if (PartPlaneFlags[idPartPourM][idCurve2D].Item1 == 0 || PartPlaneFlags[idPartPourM][idCurve2D].Item1 == PartPlane.Any)
                                                    continue;
                                                if (PartPlaneFlags[idPartPourM][idCurve2D].Item1 == PartPlane.NotIdentify)
                                                    continue;

                                                List<Tuple<Point3D, double>> locationWithSize = null;

                                                // The path id is also used as a part id:
                                                // ComputeSegmentMarkings reads Parts and
                                                // PartMatrices with it to get the other part.
                                                locationWithSize = ComputeSegmentMarkings(idPartPourM, idCurve2D, idPath3D, curves, d);
                                                if (locationWithSize == null || locationWithSize.Count == 0)
                                                {
                                                    continue;
                                                }
                                                foreach (var point in locationWithSize)
                                                {
                                                    if (base.Cancel)
                                                        throw new OperationCanceledException();
                                                    if (point == null || point.Item1 == null)
                                                        continue;

                                                    var mainPart = Parts[idPartPourM];

                                                    // Deformation is applied only when the main part's
                                                    // deformed state is Done and ApplyDeformation is
                                                    // set; a face index of -1 means the point lies on no
                                                    // deformed face, so it is stored unchanged.
                                                    PartDeformation mainDeformation = mainPart.GetDeformedState();
                                                    if (mainDeformation != null && mainDeformation.State == PartDeformationState.Done)
                                                    {
                                                        if (ApplyDeformation)
                                                        {
                                                            int mainFaceIndex = mainDeformation.GetFaceIndex(point.Item1);
                                                            if (mainFaceIndex > -1)
                                                            {
                                                                Transformation3D matrixTransformMainToOther = mainDeformation.GetTransformation(mainFaceIndex);
                                                                if (matrixTransformMainToOther != null)
                                                                {
                                                                    if (!matrixTransformMainToOther.IsIdentity)
                                                                    {
                                                                        Matrix v = Matrix.Identity(4);
                                                                        // The inverse of the face's transformation is
                                                                        // applied in place to the Point3D held by the
                                                                        // returned tuple; if the matrix cannot be inverted,
                                                                        // or the transformation is identity, the point is
                                                                        // kept as computed.
                                                                        if (matrixTransformMainToOther.Matrix.Inverse(out v))
                                                                        {
                                                                            point.Item1.TransformBy(new Transformation3D(v).Matrix);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if (!MarkedPoints.ContainsKey(idPartPourM))
                                                        MarkedPoints.Add(idPartPourM, new Dictionary<int, Dictionary<int, List<Tuple<Point3D, double>>>>());
                                                    if (!MarkedPoints[idPartPourM].ContainsKey(idCurve2D))
                                                        MarkedPoints[idPartPourM].Add(idCurve2D, new Dictionary<int, List<Tuple<Point3D, double>>>());
                                                    if (!MarkedPoints[idPartPourM][idCurve2D].ContainsKey(idPath3D))
                                                        MarkedPoints[idPartPourM][idCurve2D].Add(idPath3D, new List<Tuple<Point3D, double>>());
                                                    // A new tuple wraps the same, possibly transformed,
                                                    // point together with its size value.
                                                    MarkedPoints[idPartPourM][idCurve2D][idPath3D].Add(new Tuple<Point3D, double>(point.Item1, point.Item2));
                                                }
                                            }
                                        }
                                    }
                                }

                                catch (OperationCanceledException)
                                {
                                    throw;
                                }
                                catch (Exception e)
                                {
                                    // Any other failure is logged and only that path is lost;
                                    // iteration goes on, so MarkedPoints can still hold results
                                    // for the remaining paths.
                                    OnLog(e, "Error " + Name + " process");
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (d != null)
                        d.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the locations for one path, or null when CurveResults is null or empty, when
        /// SkipMainProfile is set and IsMainPart("") is false for the main part, when FaceGroups
        /// has no entry, or when no face yields a location. With Side Both the first location found
        /// is returned alone; otherwise at most one location per edge plane is collected.
        /// </summary>
        List<Tuple<Point3D, double>> ComputeSegmentMarkings(int idMainPart, int idCurve2D, int idPath3D, List<ICurve3D> curves3D, Design d = null)
        {
            if (CurveResults == null)
                return null;
            if (CurveResults.Count > 0)
            {
                var mainPart = Parts[idMainPart];
                var mainPartProfile = mainPart.GetPartProfileItem();
                var mainProfile = mainPart.GetProfile();
                var mainDeformation = mainPart.GetDeformedState();
                bool continu = mainPart.IsMainPart("");
                _ = PartFaces[idMainPart][idCurve2D];
                _ = PartPlaneFlags[idMainPart][idCurve2D].Item1;// mainSide;
                var matrixTransformFirstPartToWorld = PartMatrices[idMainPart];
                // idPath3D indexes Parts and PartMatrices, so it names the other part the path is
                // measured against.
                var otherPart = Parts[idPath3D];
                otherPart.GetPartProfileItem();
                otherPart.GetProfile();
                otherPart.IsMainPart("");
                if (SkipMainProfile && !continu)
                {
                    return null;
                }

                var matrixTransformOtherPartToWorld = PartMatrices[idPath3D];
                CoordinateSystem3D csFirst = new CoordinateSystem3D(matrixTransformFirstPartToWorld);
                CoordinateSystem3D csOther = new CoordinateSystem3D(matrixTransformOtherPartToWorld);

                // Both directions are kept: FirstToOther brings the path into the other part's
                // frame, and OtherToFirst returns the edge frames to the main part's frame at the
                // end.
                Transformation3D matrixTransformFirstToOther = csFirst.ToAnotherCS(csOther);
                Transformation3D matrixTransformOtherToFirst = csOther.ToAnotherCS(csFirst);

                Path3D path3DFirst = new Path3D();
                path3DFirst.Curves = curves3D;
                Path3D path3DFirstCopyTransformByOther = new Path3D();
                // Transformations act on clones gathered in a second path; path3DFirst itself is
                // never transformed in this method.
                foreach (var curve in path3DFirst.Curves)
                {
                    var c = (ICurve3D)(curve.Clone());
                    c.TransformBy(matrixTransformFirstToOther);
                    path3DFirstCopyTransformByOther.Curves.Add(c);
                }

                PlanarSurface planeInPath3DFirstCopyTransformByOther = null;
                // The planar surface found for the transformed path supplies the local frame;
                // after the global-to-plane step the path lies in that plane's local XY.
                path3DFirstCopyTransformByOther.IsPlanar(out planeInPath3DFirstCopyTransformByOther);
                Transformation3D transformGlobalToPlane = planeInPath3DFirstCopyTransformByOther.CS.FromGlobalToLocal();
                Transformation3D transformPlaneToGlobal = planeInPath3DFirstCopyTransformByOther.CS.FromLocalToGlobal();
                path3DFirstCopyTransformByOther.TransformBy(transformGlobalToPlane);

                Transformation3D transformRotate = new Identity3D();
                Transformation3D transformRotateBack = new Identity3D();
                // When the box is wider than high, the path is expressed in a frame whose X axis
                // is global Y and whose Y axis is global -X, so a point (1,0,0) becomes (0,-1,0)
                // and the X and Y extents swap.
                if (path3DFirstCopyTransformByOther.BoundingBox.Width > path3DFirstCopyTransformByOther.BoundingBox.Height)
                {
                    PlanarSurface rotatedPlane = new PlanarSurface(Point3D.Origin, Vector3D.AxisY, Vector3D.NegativeAxisX);
                    transformRotate = rotatedPlane.CS.FromGlobalToLocal();
                    transformRotateBack = rotatedPlane.CS.FromLocalToGlobal();
                    path3DFirstCopyTransformByOther.TransformBy(transformRotate);
                }

                // Translating by -Min puts the box corner at the origin; for example Min (5,-3,0)
                // gives a shift of (-5,3,0). The inverse translation is kept so this step can be
                // undone later.
                Transformation3D transformPlaneToOriginPlane = new Translation3D(new Vector3D(-1d * path3DFirstCopyTransformByOther.BoundingBox.Min));
                Matrix inverseMatrixPlaneToOriginPlane = null;
                transformPlaneToOriginPlane.Matrix.Inverse(out inverseMatrixPlaneToOriginPlane);
                Transformation3D transformOriginPlaneToPlane = new Transformation3D(inverseMatrixPlaneToOriginPlane);
                path3DFirstCopyTransformByOther.TransformBy(transformPlaneToOriginPlane);
                // The plane is fetched again after the moves and its origin is forced to the
                // origin, since only its AxisZ is used below.
                path3DFirstCopyTransformByOther.IsPlanar(out planeInPath3DFirstCopyTransformByOther);
                planeInPath3DFirstCopyTransformByOther.CS.Origin = Point3D.Origin; //move system3d plane to origin

                var mm = path3DFirstCopyTransformByOther.BoundingBox.Max;
                var mmmm = path3DFirstCopyTransformByOther.BoundingBox.Min;

                // Each box edge gets a segment at z 0 and a frame built from its midpoint, AxisZ
                // crossed with the segment direction, and that direction. The edges run Right
                // downward, Bottom leftward, Left upward and Top rightward, a clockwise loop, so
                // with AxisZ equal to +Z the cross product points out of the box, e.g. Right gives
                // Z x (-Y) = +X. For Min (0,0) and Max (10,40), Right is (10,40) to (10,0) with
                // its frame at (10,20).
                Dictionary<PartPlane, Tuple<CoordinateSystem3D, Segment3D>> signedPlanes3DOriginSys = new Dictionary<PartPlane, Tuple<CoordinateSystem3D, Segment3D>>();
                {
                    Segment3D segment31 = new Segment3D(mm.X, mm.Y, 0, mm.X, mmmm.Y, 0);
                    signedPlanes3DOriginSys.Add(PartPlane.Right, new Tuple<CoordinateSystem3D, Segment3D>(new CoordinateSystem3D(segment31.MidPoint, Vector3D.Cross(planeInPath3DFirstCopyTransformByOther.CS.AxisZ, segment31.Direction), segment31.Direction), segment31));
                    Segment3D segment31111 = new Segment3D(mmmm.X, mmmm.Y, 0, mmmm.X, mm.Y, 0);
                    signedPlanes3DOriginSys.Add(PartPlane.Left, new Tuple<CoordinateSystem3D, Segment3D>(new CoordinateSystem3D(segment31111.MidPoint, Vector3D.Cross(planeInPath3DFirstCopyTransformByOther.CS.AxisZ, segment31111.Direction), segment31111.Direction), segment31111));
                    Segment3D segment3 = new Segment3D(mmmm.X, mm.Y, 0, mm.X, mm.Y, 0);
                    signedPlanes3DOriginSys.Add(PartPlane.Top, new Tuple<CoordinateSystem3D, Segment3D>(new CoordinateSystem3D(segment3.MidPoint, Vector3D.Cross(planeInPath3DFirstCopyTransformByOther.CS.AxisZ, segment3.Direction), segment3.Direction), segment3));
                    Segment3D segment311 = new Segment3D(mm.X, mmmm.Y, 0, mmmm.X, mmmm.Y, 0);
                    signedPlanes3DOriginSys.Add(PartPlane.Bottom, new Tuple<CoordinateSystem3D, Segment3D>(new CoordinateSystem3D(segment311.MidPoint, Vector3D.Cross(planeInPath3DFirstCopyTransformByOther.CS.AxisZ, segment311.Direction), segment311.Direction), segment311));
                }


                // Every frame and segment goes back through the earlier steps in reverse: undo the
                // shift, undo the rotation (identity when none was made), plane to global, then
                // the other part's frame to the main part's frame.
                foreach (var signedPlane in signedPlanes3DOriginSys.Values)
                {
                    signedPlane.Item1.TransformBy(transformOriginPlaneToPlane);
                    signedPlane.Item1.TransformBy(transformRotateBack);
                    signedPlane.Item1.TransformBy(transformPlaneToGlobal);
                    signedPlane.Item1.TransformBy(matrixTransformOtherToFirst);


                    signedPlane.Item2.TransformBy(transformOriginPlaneToPlane);
                    signedPlane.Item2.TransformBy(transformRotateBack);
                    signedPlane.Item2.TransformBy(transformPlaneToGlobal);
                    signedPlane.Item2.TransformBy(matrixTransformOtherToFirst);
                }

                if (FaceGroups[idMainPart][idCurve2D] != null)
                {
                    List<Tuple<Point3D, double>> locations = null;

                    foreach (PartPlane p in signedPlanes3DOriginSys.Keys)
                    {
                        // The && binds tighter than the ||, so Both and InSide use all four edges
                        // while OutSide uses only Right and Left.
                        if (Side == MarkingSide.Both || Side == MarkingSide.InSide || Side == MarkingSide.OutSide && (p == PartPlane.Right || p == PartPlane.Left))
                        {
                            if (signedPlanes3DOriginSys[p].Item2 != null)
                            {
                                // Degenerate segments, such as the Top and Bottom edges of a box
                                // with zero width, are skipped.
                                if (!signedPlanes3DOriginSys[p].Item2.IsDegenerated())
                                {
                                    // The scribe faces are fetched again for each edge plane,
                                    // always with the same arguments.
                                    var faces = GetScribeFaces(idMainPart, idCurve2D, true);

                                    if (faces != null && faces.Count > 0)
                                    {
                                        foreach (var face in faces)
                                        {
                                            Tuple<Point3D, double> locationComputed = null;
                                            // Each face gets its own
                                            // ComputeOtherPartMarkingProcess, disposed by the
                                            // using block, built from the main part, the face, the
                                            // plane flag, the other part and this edge's segment
                                            // and frame; MarkingOffset, IsReverse and the shared
                                            // Design go to ComputeLocation.
                                            var computeLocationFromSegment3DSelected = new ComputeScribingProcess.ComputeOtherPartMarkingProcess(Parts[idMainPart], face, PartPlaneFlags[idMainPart][idCurve2D].Item1, Parts[idPath3D], signedPlanes3DOriginSys[p].Item2, signedPlanes3DOriginSys[p].Item1);
                                            using (computeLocationFromSegment3DSelected)
                                            {
                                                locationComputed = computeLocationFromSegment3DSelected.ComputeLocation(yOffset: MarkingOffset, direction: IsReverse, d: d);
                                            }
                                            if (locationComputed != null)
                                            {
                                                if (locations == null)
                                                    locations = new List<Tuple<Point3D, double>>();
                                                locations.Add(locationComputed);
                                                // With Side Both the first location returns at once;
                                                // otherwise the face loop stops at the first hit and
                                                // the next edge plane is tried.
                                                if (Side != MarkingSide.Both || locations.Count != 1)
                                                    break;
                                                else if (locations.Count == 1)
                                                    return locations;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // Null here means no face on any allowed edge yielded a location.
                    return locations;

                }
            }
            return null;
        }

    }
}
