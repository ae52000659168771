/*
 * Turns the intersection curves gathered per part face into ordered, trimmed scribe runs in
 * CurveGroups, keyed by station part, then a face of that part, then the other part that produced
 * them. BuildScribeCurves reads curveSets, Parts, PartFaces, PartMatrices, webPartLocation and
 * maximumDistance, and it fills PartPlaneFlags with the CanScribe verdict for each face it
 * touches, keeping any entry already present. Ordinary curve sets are stored under the face they
 * were found on. When a secondary part meets the Left or Right side of a main part with a web
 * location set, the other part's face outlines are moved into the main part's frame and stored
 * under a top or bottom face instead. After each face, the runs of every linked part are trimmed
 * against earlier runs and split into connected chains, and the Cancel flag is polled throughout.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Scribing;
using Jalvavel.Processes;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        /// <summary>
        /// Before this runs, curveSets, Parts, PartFaces and PartMatrices must be filled for the
        /// same part IDs. Parts and PartFaces are indexed directly for each station part, and
        /// PartMatrices for both parts in the web case. CurveGroups is replaced by a new dictionary
        /// on every call that finds curve sets, while PartPlaneFlags is only added to, so entries
        /// from an earlier call stay in effect.
        /// </summary>
        private void BuildScribeCurves()
        {
            // With no curve sets the method returns at once and leaves CurveGroups as it was, so
            // any earlier grouping stays in place.
            if (curveSets != null && curveSets.Count > 0)
            {
                // Nesting is station part ID, then face ID of that part, then other part ID, then
                // a list of runs; each run pairs a face ID of the other part with its curves. The
                // order of each list carries meaning and is kept by the insertion rules below.
                CurveGroups = new Dictionary<int, Dictionary<int, Dictionary<int, List<Tuple<int, List<ICurve3D>>>>>>();

                foreach (var stationPartID in curveSets.Keys)
                {
                    // Cancellation is checked at every loop level, including the inner geometry
                    // loops, so a long run stops quickly. The exception leaves CurveGroups partly
                    // filled.
                    if (Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    // Parts is indexed directly, so every key of curveSets must also be a key of
                    // Parts; a null value is allowed and is filtered out below.
                    Part part = Parts[stationPartID];
                    part?.IsMainPart("");
                    PartProfileItem ppi = part?.GetPartProfileItem();
                    Profile profile = part?.GetProfile();
                    // def may be null. Each CanScribe call below gets true only when the
                    // deformation exists and its State is Deformed, and it also gets the
                    // deformation object itself.
                    PartDeformation def = part?.GetDeformedState();

                    // Parts without a profile item, or whose profile item has zero or negative
                    // length, produce no groups at all.
                    if (part != null && ppi != null && ppi.Length > 0)
                    {
                        // Parts with no profile or with a CrossSection profile are skipped; the
                        // profile type is needed later to decide the web case.
                        if (profile != null && profile.Type != SectionType.CrossSection)
                        {
                            // Each accepted station part gets an entry even if none of its faces
                            // ends up with curves, so later lookups by stationPartID inside this
                            // method do not fail.
                            if (!CurveGroups.ContainsKey(stationPartID))
                            {
                                CurveGroups.Add(stationPartID, new Dictionary<int, Dictionary<int, List<Tuple<int, List<ICurve3D>>>>>());
                            }

                            // PartPlaneFlags stores, per part and face, the plane CanScribe
                            // reported and whether scribing is possible. Entries are only ever
                            // added, so a value stored earlier wins over a later evaluation of the
                            // same face.
                            if (!PartPlaneFlags.ContainsKey(stationPartID))
                            {
                                PartPlaneFlags.Add(stationPartID, new Dictionary<int, Tuple<PartPlane, bool>>());
                            }

                            // partFaces collects the station part's scribable Top and Bottom
                            // faces, the only faces that web-side outlines can be sent to. It
                            // stays empty when there is no web location, which turns off the web
                            // branch further down.
                            Dictionary<int, Face3D> partFaces = new Dictionary<int, Face3D>();
                            if (webPartLocation != WebPartLocation.None)
                            {
                                // Face IDs are the indices 0 to Count-1 of
                                // PartFaces[stationPartID], the same IDs that curveSets uses for
                                // this part.
                                for (int faceID = 0; faceID < PartFaces[stationPartID].Count; faceID++)
                                {
                                    Face3D face = PartFaces[stationPartID][faceID];
                                    if (CanScribe(out PartPlane plane, face, profile, def != null && def.State == PartDeformationState.Deformed, def))
                                    {
                                        if (plane == PartPlane.Top || plane == PartPlane.Bottom)
                                        {
                                            partFaces.Add(faceID, face);
                                            if (!PartPlaneFlags[stationPartID].ContainsKey(faceID))
                                            {
                                                // Stored as true because this branch is reached only
                                                // when CanScribe succeeded.
                                                PartPlaneFlags[stationPartID].Add(faceID, new Tuple<PartPlane, bool>(plane, true));
                                            }
                                        }
                                    }
                                }
                            }
                            // Each face that collected curves is handled in turn. The clean-up at
                            // the end of this loop works on whichever face the curves were finally
                            // grouped under.
                            foreach (int faceID in curveSets[stationPartID].Keys)
                            {
                                if (Cancel)
                                {
                                    throw new OperationCanceledException();
                                }

                                // Declared per face rather than per curve set. Once a web case
                                // sets it to faceRef, the later curve sets of the same face, and
                                // the clean-up for this face, use that face too.
                                int groupFaceID = faceID;
                                Face3D face = PartFaces[stationPartID][faceID];
                                PartPlane plane = PartPlane.None;
                                // Unlike the web pre-pass, every face with curves is evaluated
                                // here. Its plane is used later to test whether it is a Left or
                                // Right side of the main part.
                                bool possible = CanScribe(out plane, face, profile, def != null && def.State == PartDeformationState.Deformed, def);

                                // A face already recorded by the pre-pass keeps that entry, so the
                                // plane here and the stored plane agree only as far as CanScribe
                                // returns the same result.
                                if (!PartPlaneFlags[stationPartID].ContainsKey(faceID))
                                {
                                    PartPlaneFlags[stationPartID].Add(faceID, new Tuple<PartPlane, bool>(plane, possible));
                                }

                                // Each curve set holds the other part's ID, the other part's face
                                // ID and the curves where the two faces meet.
                                foreach (Tuple<int, int, List<ICurve3D>> curveSet in curveSets[stationPartID][faceID])
                                {
                                    if (Cancel)
                                    {
                                        throw new OperationCanceledException();
                                    }

                                    int otherPartID = curveSet.Item1;
                                    int otherFaceID = curveSet.Item2;
                                    List<ICurve3D> curves = curveSet.Item3;
                                    // The list passed to SimplifyCurveChain is the same object
                                    // that the ordinary branch stores later, so whatever
                                    // simplification does to it is what ends up in CurveGroups.
                                    SimplifyCurveChain(face, curves);

                                    // A curve set is dropped with no record when its other part is
                                    // unknown or null, has no faces, or when its curves are null
                                    // or empty.
                                    if (Parts.ContainsKey(otherPartID) && Parts[otherPartID] != null && PartFaces.ContainsKey(otherPartID) && PartFaces[otherPartID] != null && curves != null && curves.Count > 0)
                                    {
                                        // The other part's face is evaluated the first time it
                                        // appears, so PartPlaneFlags covers both sides of each
                                        // contact that is kept.
                                        if (!PartPlaneFlags.ContainsKey(otherPartID))
                                        {
                                            PartPlaneFlags.Add(otherPartID, new Dictionary<int, Tuple<PartPlane, bool>>());
                                        }

                                        if (!PartPlaneFlags[otherPartID].ContainsKey(otherFaceID))
                                        {
                                            Part otherPart = Parts[otherPartID];
                                            if (otherPart != null)
                                            {
                                                PartPlane otherPlane = PartPlane.None;
                                                PartDeformation otherDef = otherPart.GetDeformedState();
                                                bool otherPossible = CanScribe(out otherPlane, PartFaces[otherPartID][otherFaceID], otherPart.GetProfile(), otherDef != null && otherDef.State == PartDeformationState.Deformed, otherDef);
                                                PartPlaneFlags[otherPartID].Add(otherFaceID, new Tuple<PartPlane, bool>(otherPlane, otherPossible));
                                            }
                                        }

                                        bool fitsIntoWeb = false;
                                        if (part.IsMainPart("") && ((!Parts[otherPartID].IsMainPart("") && (webPartLocation == WebPartLocation.BottomOfMainPart || webPartLocation == WebPartLocation.TopOfMainPart) && (plane == PartPlane.Left || plane == PartPlane.Right) && (profile.Type == SectionType.Double || profile.Type == SectionType.C || profile.Type == SectionType.I && webPartLocation == WebPartLocation.TopOfMainPart || profile.Type == SectionType.R && webPartLocation == WebPartLocation.TopOfMainPart))))
                                        {
                                            fitsIntoWeb = true;
                                        }
                                        if (fitsIntoWeb)
                                        {
                                            // If the main part has no scribable Top or Bottom
                                            // face, this curve set stores nothing and groupFaceID
                                            // keeps its value.
                                            if (PartFaces.ContainsKey(stationPartID) && PartFaces[stationPartID].Count > 0 && partFaces.Count > 0)
                                            {
                                                WebPartLocation loc = webPartLocation;
                                                // max and min start at the opposite extremes so that
                                                // the first bounding box sets both. If no outline of
                                                // the other part has a bounding box, they stay there
                                                // and neither tolerance test below can pass, so the
                                                // configured location is used.
                                                double max = double.MinValue;
                                                double min = double.MaxValue;
                                                for (int ppiFaceID = 0; ppiFaceID < PartFaces[otherPartID].Count; ppiFaceID++)
                                                {
                                                    if (Cancel)
                                                    {
                                                        throw new OperationCanceledException();
                                                    }

                                                    if (PartFaces[otherPartID][ppiFaceID].Outline != null)
                                                    {
                                                        // The outline is cloned and the clone is
                                                        // transformed, so the outline held in PartFaces is
                                                        // not moved. The other part's matrix places it
                                                        // before its Y extent is measured.
                                                        Path3D outline = (Path3D)PartFaces[otherPartID][ppiFaceID].Outline.Clone();
                                                        outline.TransformBy(new Transformation3D(PartMatrices[otherPartID]));
                                                        if (outline.BoundingBox != null)
                                                        {
                                                            if (outline.BoundingBox.Max.Y > max)
                                                            {
                                                                max = outline.BoundingBox.Max.Y;
                                                            }
                                                            if (outline.BoundingBox.Min.Y < min)
                                                            {
                                                                min = outline.BoundingBox.Min.Y;
                                                            }
                                                        }
                                                    }
                                                }
                                                // The station face's Y extent is compared with the
                                                // other part's. If both ends match within
                                                // maximumDistance, the configured location stays. If
                                                // only the top matches, the part counts as at the
                                                // top; if only the bottom matches, at the bottom. If
                                                // neither matches, the configured location stays.
                                                // Example with maximumDistance 1: station face Y 0
                                                // to 200 and other part Y 150 to 199.5 give
                                                // TopOfMainPart.
                                                if (Math.Abs(face.Outline.BoundingBox.Max.Y - max) < maximumDistance && Math.Abs(face.Outline.BoundingBox.Min.Y - min) < maximumDistance)
                                                {
                                                    loc = webPartLocation;
                                                }
                                                else
                                                {
                                                    if (Math.Abs(face.Outline.BoundingBox.Max.Y - max) < maximumDistance)
                                                    {
                                                        loc = WebPartLocation.TopOfMainPart;
                                                    }
                                                    if (Math.Abs(face.Outline.BoundingBox.Min.Y - min) < maximumDistance)
                                                    {
                                                        loc = WebPartLocation.BottomOfMainPart;
                                                    }
                                                }
                                                // faceRef becomes the first face of partFaces, in
                                                // enumeration order, whose plane is opposite the
                                                // resolved location: Bottom for TopOfMainPart, Top
                                                // for BottomOfMainPart. It stays -1 when no face
                                                // qualifies.
                                                int faceRef = -1;
                                                foreach (int mainPartFaceID in partFaces.Keys)
                                                {
                                                    if (PartPlaneFlags.ContainsKey(stationPartID) && PartPlaneFlags[stationPartID].ContainsKey(mainPartFaceID))
                                                    {
                                                        // Every face that matches receives the other part's
                                                        // outlines, not only the one kept in faceRef.
                                                        if ((PartPlaneFlags[stationPartID][mainPartFaceID].Item1 == PartPlane.Bottom && loc == WebPartLocation.TopOfMainPart) || (PartPlaneFlags[stationPartID][mainPartFaceID].Item1 == PartPlane.Top && loc == WebPartLocation.BottomOfMainPart))
                                                        {
                                                            if (faceRef == -1)
                                                            {
                                                                faceRef = mainPartFaceID;
                                                            }
                                                            // A face receives a given other part's outlines only
                                                            // once. If it already has a group for that part,
                                                            // from an earlier curve set or an earlier face, this
                                                            // curve set adds nothing there.
                                                            if (!CurveGroups[stationPartID].ContainsKey(mainPartFaceID) || !CurveGroups[stationPartID][mainPartFaceID].ContainsKey(otherPartID))
                                                            {
                                                                // Faces without an outline, or with an empty one,
                                                                // are still counted for faceRef but receive no runs.
                                                                if (partFaces[mainPartFaceID].Outline != null)
                                                                {
                                                                    if (partFaces[mainPartFaceID].Outline.Curves.Count > 0)
                                                                    {
                                                                        if (PartFaces.ContainsKey(otherPartID) && PartFaces[otherPartID].Count > 0)
                                                                        {
                                                                            Face3D refFace = partFaces[mainPartFaceID];
                                                                            // Every face of the other part that has an outline
                                                                            // is copied in, not only the face named in the curve
                                                                            // set. Each becomes its own run, tagged with that
                                                                            // face ID.
                                                                            for (int ppiFaceID = 0; ppiFaceID < PartFaces[otherPartID].Count; ppiFaceID++)
                                                                            {
                                                                                if (Cancel)
                                                                                {
                                                                                    throw new OperationCanceledException();
                                                                                }

                                                                                if (PartFaces[otherPartID][ppiFaceID].Outline != null)
                                                                                {
                                                                                    if (!PartPlaneFlags.ContainsKey(otherPartID))
                                                                                    {
                                                                                        PartPlaneFlags.Add(otherPartID, new Dictionary<int, Tuple<PartPlane, bool>>());
                                                                                    }

                                                                                    // Fills in flags for each face of the other part as
                                                                                    // it is visited, in the same way as the lookup
                                                                                    // above.
                                                                                    if (!PartPlaneFlags[otherPartID].ContainsKey(ppiFaceID))
                                                                                    {
                                                                                        Part p = Parts[otherPartID];
                                                                                        if (p != null)
                                                                                        {
                                                                                            PartPlane pp = PartPlane.None;
                                                                                            PartDeformation nDef = p.GetDeformedState();
                                                                                            bool possi = CanScribe(out pp, PartFaces[otherPartID][ppiFaceID], p.GetProfile(), nDef != null && nDef.State == PartDeformationState.Deformed, nDef);
                                                                                            PartPlaneFlags[otherPartID].Add(ppiFaceID, new Tuple<PartPlane, bool>(pp, possi));
                                                                                        }
                                                                                    }

                                                                                    // refFaceOutline supplies the curves stored in the
                                                                                    // run, and placedOutline supplies the midpoint used
                                                                                    // in the ordering test.
                                                                                    Path3D refFaceOutline = (Path3D)PartFaces[otherPartID][ppiFaceID].Outline.Clone();
                                                                                    Path3D placedOutline = (Path3D)PartFaces[otherPartID][ppiFaceID].Outline.Clone();
                                                                                    refFaceOutline.TransformBy(new Transformation3D(PartMatrices[otherPartID]));
                                                                                    placedOutline.TransformBy(new Transformation3D(PartMatrices[otherPartID]));
                                                                                    Matrix inverse = null;
                                                                                    // Applying the other part's matrix and then the
                                                                                    // inverse of the station part's matrix puts the
                                                                                    // outline in the station part's own coordinates. If
                                                                                    // Inverse reports failure, the second step is
                                                                                    // skipped and the outline stays in the placed frame.
                                                                                    if (PartMatrices[stationPartID].Inverse(out inverse))
                                                                                    {
                                                                                        refFaceOutline.TransformBy(new Transformation3D(inverse));
                                                                                        placedOutline.TransformBy(new Transformation3D(inverse));
                                                                                    }

                                                                                    List<ICurve3D> hole = new List<ICurve3D>();
                                                                                    foreach (ICurve3D curve3D in refFaceOutline.Curves)
                                                                                    {
                                                                                        hole.Add(curve3D);
                                                                                    }
                                                                                    // Simplified against the receiving main-part face.
                                                                                    // An outline that simplifies to nothing is not
                                                                                    // stored.
                                                                                    SimplifyCurveChain(refFace, hole);

                                                                                    if (hole.Count > 0)
                                                                                    {
                                                                                        if (!CurveGroups[stationPartID].ContainsKey(mainPartFaceID))
                                                                                        {
                                                                                            CurveGroups[stationPartID].Add(mainPartFaceID, new Dictionary<int, List<Tuple<int, List<ICurve3D>>>>());
                                                                                        }

                                                                                        if (!CurveGroups[stationPartID][mainPartFaceID].ContainsKey(otherPartID))
                                                                                        {
                                                                                            CurveGroups[stationPartID][mainPartFaceID].Add(otherPartID, new List<Tuple<int, List<ICurve3D>>>());
                                                                                        }

                                                                                        List<Tuple<int, List<ICurve3D>>> holeRuns = CurveGroups[stationPartID][mainPartFaceID][otherPartID];
                                                                                        // A new run goes directly after the last existing
                                                                                        // run it is allowed to follow, and to the front if
                                                                                        // there is none. It may follow a run only if that
                                                                                        // run has at least as many curves and none of the
                                                                                        // three rules below makes the new run come first.
                                                                                        if (holeRuns.Count > 0)
                                                                                        {
                                                                                            bool added = false;
                                                                                            for (int i = holeRuns.Count - 1; i >= 0; i--)
                                                                                            {
                                                                                                // Only runs with at least as many curves can come
                                                                                                // before the new one, which keeps runs in falling
                                                                                                // curve count except where the rules below reorder
                                                                                                // them.
                                                                                                if (hole.Count <= holeRuns[i].Item2.Count)
                                                                                                {
                                                                                                    added = true;
                                                                                                    Path3D a = new Path3D();
                                                                                                    a.Curves = hole;
                                                                                                    Path3D b = new Path3D();
                                                                                                    b.Curves = holeRuns[i].Item2;
                                                                                                    // The existing run's source face is found by its
                                                                                                    // stored face ID and moved into the station frame in
                                                                                                    // the same way, so both midpoints are measured
                                                                                                    // against the same plane.
                                                                                                    Path3D existingOutline = (Path3D)PartFaces[otherPartID][holeRuns[i].Item1].Outline.Clone();
                                                                                                    existingOutline.TransformBy(new Transformation3D(PartMatrices[otherPartID]));
                                                                                                    existingOutline.TransformBy(new Transformation3D(inverse));
                                                                                                    // A closed outline is never placed directly after an
                                                                                                    // open one; the scan goes on to earlier runs.
                                                                                                    if (a.IsClosed(1e-06) && !b.IsClosed(1e-06))
                                                                                                    {
                                                                                                        added = false;
                                                                                                    }
                                                                                                    // An outline whose midpoint is closer to the
                                                                                                    // reference face's plane, by more than 0.0001, must
                                                                                                    // come before the existing run. For example,
                                                                                                    // distances of 5 for the new run and 8 for the
                                                                                                    // existing one send the scan further forward.
                                                                                                    if (placedOutline.MidPoint.DistanceTo(refFace.GetPlane(true)) < existingOutline.MidPoint.DistanceTo(refFace.GetPlane(true)) - 0.0001)
                                                                                                    {
                                                                                                        added = false;
                                                                                                    }
                                                                                                    // At equal distance within 0.0001, a closed outline
                                                                                                    // that is longer than a closed existing run must
                                                                                                    // also come before it.
                                                                                                    if (Math.Abs(placedOutline.MidPoint.DistanceTo(refFace.GetPlane(true)) - existingOutline.MidPoint.DistanceTo(refFace.GetPlane(true))) < 0.0001)
                                                                                                    {
                                                                                                        if (a.IsClosed(1e-06) && b.IsClosed(1e-06) && a.Length > b.Length)
                                                                                                        {
                                                                                                            added = false;
                                                                                                        }
                                                                                                    }
                                                                                                    if (added)
                                                                                                    {
                                                                                                        // Inserted just after the accepting run, and the
                                                                                                        // scan stops at the first run, from the end, that
                                                                                                        // accepts it.
                                                                                                        holeRuns.Insert(i + 1, new Tuple<int, List<ICurve3D>>(ppiFaceID, hole));
                                                                                                        break;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            // No run accepted it, so it goes to the front of the
                                                                                            // list.
                                                                                            if (!added)
                                                                                            {
                                                                                                holeRuns.Insert(0, new Tuple<int, List<ICurve3D>>(ppiFaceID, hole));
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // The first run for this face and other part is
                                                                                            // added without any comparison.
                                                                                            holeRuns.Add(new Tuple<int, List<ICurve3D>>(ppiFaceID, hole));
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
                                                // From here on, later curve sets of this face and
                                                // the clean-up below use faceRef; with no matching
                                                // face it becomes -1.
                                                groupFaceID = faceRef;
                                            }
                                        }
                                        else
                                        {
                                            // Ordinary contact: the curves go under the current
                                            // group face, listed by the other part.
                                            if (!CurveGroups[stationPartID].ContainsKey(groupFaceID))
                                            {
                                                CurveGroups[stationPartID].Add(groupFaceID, new Dictionary<int, List<Tuple<int, List<ICurve3D>>>>());
                                            }

                                            if (!CurveGroups[stationPartID][groupFaceID].ContainsKey(otherPartID))
                                            {
                                                CurveGroups[stationPartID][groupFaceID].Add(otherPartID, new List<Tuple<int, List<ICurve3D>>>());
                                            }

                                            List<Tuple<int, List<ICurve3D>>> curveRuns = CurveGroups[stationPartID][groupFaceID][otherPartID];
                                            // Same ordering as for web outlines but without the
                                            // distance test. Example: runs with 5 and 3 curves and
                                            // a new open run of 4: index 1 fails the count test,
                                            // index 0 passes, so the new run is inserted at index
                                            // 1, giving 5, 4, 3.
                                            if (curveRuns.Count > 0)
                                            {
                                                bool added = false;

                                                for (int i = curveRuns.Count - 1; i >= 0; i--)
                                                {
                                                    if (curves.Count <= curveRuns[i].Item2.Count)
                                                    {
                                                        added = true;
                                                        Path3D a = new Path3D();
                                                        a.Curves = curves;
                                                        Path3D b = new Path3D();
                                                        b.Curves = curveRuns[i].Item2;
                                                        // A closed chain never follows an open one, and it
                                                        // follows a closed one only if it is not longer.
                                                        if (a.IsClosed(1e-06) && !b.IsClosed(1e-06))
                                                        {
                                                            added = false;
                                                        }
                                                        if (a.IsClosed(1e-06) && b.IsClosed(1e-06))
                                                        {
                                                            if (a.Length > b.Length)
                                                            {
                                                                added = false;
                                                            }
                                                        }
                                                        if (added)
                                                        {
                                                            // Tagged with the other part's face ID from the
                                                            // curve set, so the run can be traced back to the
                                                            // face that produced it.
                                                            curveRuns.Insert(i + 1, new Tuple<int, List<ICurve3D>>(otherFaceID, curves));
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!added)
                                                {
                                                    // No run accepted the new chain, so it goes first.
                                                    curveRuns.Insert(0, new Tuple<int, List<ICurve3D>>(otherFaceID, curves));
                                                }
                                            }
                                            else
                                            {
                                                curveRuns.Add(new Tuple<int, List<ICurve3D>>(otherFaceID, curves));
                                            }
                                        }
                                    }
                                }
                                if (Cancel)
                                {
                                    throw new OperationCanceledException();
                                }

                                // Clean-up runs after every face, over all runs collected so far
                                // under groupFaceID. Runs grouped there from earlier faces are
                                // processed again.
                                if (CurveGroups[stationPartID].ContainsKey(groupFaceID))
                                {
                                    foreach (int linkedPartID in CurveGroups[stationPartID][groupFaceID].Keys)
                                    {
                                        if (Cancel)
                                        {
                                            throw new OperationCanceledException();
                                        }

                                        List<Tuple<int, List<ICurve3D>>> runs = CurveGroups[stationPartID][groupFaceID][linkedPartID];
                                        // Run 0 is never trimmed or split. Each later run, working
                                        // from the end of the list, is trimmed against every run
                                        // before it, so a run that the ordering placed earlier
                                        // keeps any overlap.
                                        if (runs.Count > 1)
                                        {
                                            //clean up
                                            for (int runAddendIndex = runs.Count - 1; runAddendIndex > 0; runAddendIndex--)
                                            {
                                                // Set when the current run is trimmed away entirely,
                                                // which skips further base runs and the split step.
                                                bool removed = false;
                                                // Base runs are taken from nearest to farthest in
                                                // front of the current run, and each can only
                                                // shorten it.
                                                for (int baseRunIndex = runAddendIndex - 1; baseRunIndex >= 0; baseRunIndex--)
                                                {
                                                    List<ICurve3D> baseRun = runs[baseRunIndex].Item2;
                                                    List<ICurve3D> extender = runs[runAddendIndex].Item2;

                                                    // Curves are walked backwards so that RemoveAt does
                                                    // not shift the indices still to be visited.
                                                    for (int extensionCurveIndex = extender.Count - 1; extensionCurveIndex >= 0; extensionCurveIndex--)
                                                    {
                                                        //remove start and end which are congruent with base
                                                        ICurve3D addendCurve = extender[extensionCurveIndex];
                                                        // Only the start-to-end chord of each curve is used,
                                                        // so curved pieces are compared by their chord.
                                                        Vector3D addendSpan = new Vector3D(addendCurve.EndPoint - addendCurve.StartPoint);
                                                        foreach (ICurve3D baseCurve in baseRun)
                                                        {
                                                            // A curve equal to a base curve in either direction
                                                            // is already covered by the base and is dropped.
                                                            if (baseCurve.StartPoint == addendCurve.StartPoint && baseCurve.EndPoint == addendCurve.EndPoint || baseCurve.StartPoint == addendCurve.EndPoint && baseCurve.EndPoint == addendCurve.StartPoint)
                                                            {
                                                                extender.RemoveAt(extensionCurveIndex);
                                                                break;
                                                            }

                                                            // Trimming is only tried when the two curves share
                                                            // an endpoint in some pairing.
                                                            if (baseCurve.StartPoint == addendCurve.StartPoint || baseCurve.EndPoint == addendCurve.EndPoint || baseCurve.StartPoint == addendCurve.EndPoint || baseCurve.EndPoint == addendCurve.StartPoint)
                                                            {
                                                                Vector3D baseSpan = new Vector3D(baseCurve.EndPoint - baseCurve.StartPoint);
                                                                // Parallel within 0.001. The four branches cover a
                                                                // shared start or a shared end (AreCoincident), and
                                                                // an end meeting the base start or a start meeting
                                                                // the base end (AreOpposite).
                                                                if (Vector3D.AreColinear(baseSpan, addendSpan, 0.001))
                                                                {
                                                                    if (Vector3D.AreCoincident(baseSpan, addendSpan, 0.001))
                                                                    {
                                                                        if (addendCurve.StartPoint == baseCurve.StartPoint)
                                                                        {
                                                                            // Example with base (0,0,0)-(10,0,0): an addend
                                                                            // (0,0,0)-(6,0,0) has its end on the base within
                                                                            // 0.01 and is removed; an addend (0,0,0)-(15,0,0)
                                                                            // becomes (10,0,0)-(15,0,0), the part beyond the
                                                                            // base.
                                                                            if (addendCurve.EndPoint.IsOn(new Segment3D(baseCurve.StartPoint, baseCurve.EndPoint), 0.01))
                                                                            {
                                                                                extender.RemoveAt(extensionCurveIndex);
                                                                                break;
                                                                            }
                                                                            else
                                                                            {
                                                                                // continue moves on to the next base curve, not the
                                                                                // next addend curve.
                                                                                extender[extensionCurveIndex] = new Segment3D(baseCurve.EndPoint, addendCurve.EndPoint);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    }
                                                                    if (Vector3D.AreCoincident(baseSpan, addendSpan, 0.001))
                                                                    {
                                                                        if (addendCurve.EndPoint == baseCurve.EndPoint)
                                                                        {
                                                                            // An addend ending where the base ends is removed if
                                                                            // its start lies on the base, and otherwise only the
                                                                            // piece before the base start is kept.
                                                                            if (addendCurve.StartPoint.IsOn(new Segment3D(baseCurve.StartPoint, baseCurve.EndPoint), 0.01))
                                                                            {
                                                                                extender.RemoveAt(extensionCurveIndex);
                                                                                break;
                                                                            }
                                                                            else
                                                                            {
                                                                                extender[extensionCurveIndex] = new Segment3D(addendCurve.StartPoint, baseCurve.StartPoint);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    }

                                                                    if (Vector3D.AreOpposite(baseSpan, addendSpan, 0.001))
                                                                    {
                                                                        if (addendCurve.EndPoint == baseCurve.StartPoint)
                                                                        {
                                                                            // An addend running back into the base start keeps
                                                                            // only the piece beyond the base end: base
                                                                            // (0,0,0)-(10,0,0) and addend (15,0,0)-(0,0,0)
                                                                            // become (15,0,0)-(10,0,0).
                                                                            if (addendCurve.StartPoint.IsOn(new Segment3D(baseCurve.StartPoint, baseCurve.EndPoint), 0.01))
                                                                            {
                                                                                extender.RemoveAt(extensionCurveIndex);
                                                                                break;
                                                                            }
                                                                            else
                                                                            {
                                                                                extender[extensionCurveIndex] = new Segment3D(addendCurve.StartPoint, baseCurve.EndPoint);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    }

                                                                    if (Vector3D.AreOpposite(baseSpan, addendSpan, 0.001))
                                                                    {
                                                                        if (addendCurve.StartPoint == baseCurve.EndPoint)
                                                                        {
                                                                            // An addend leaving backwards from the base end is
                                                                            // removed if it stays on the base; otherwise only
                                                                            // the piece beyond the base start is kept.
                                                                            if (addendCurve.EndPoint.IsOn(new Segment3D(baseCurve.StartPoint, baseCurve.EndPoint), 0.01))
                                                                            {
                                                                                extender.RemoveAt(extensionCurveIndex);
                                                                                break;
                                                                            }
                                                                            else
                                                                            {
                                                                                extender[extensionCurveIndex] = new Segment3D(baseCurve.StartPoint, addendCurve.EndPoint);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Writes the run back with its face ID unchanged;
                                                    // the list is the same object that was edited in
                                                    // place.
                                                    runs[runAddendIndex] = new Tuple<int, List<ICurve3D>>(runs[runAddendIndex].Item1, extender);

                                                    // A run trimmed to nothing is removed and not
                                                    // compared with further base runs. Only indices
                                                    // after it shift, so the outer loop can move on to
                                                    // the previous run.
                                                    if (runs[runAddendIndex].Item2.Count == 0)
                                                    {
                                                        //remove
                                                        runs.RemoveAt(runAddendIndex);
                                                        removed = true;
                                                        break;
                                                    }
                                                }
                                                // A run that survived trimming and still has more
                                                // than one curve is split wherever consecutive
                                                // curves share no endpoint.
                                                if (!removed && runs[runAddendIndex].Item2.Count > 1)
                                                {
                                                    //split into connected runs
                                                    List<ICurve3D> newCurves = new List<ICurve3D>();
                                                    foreach (ICurve3D old in runs[runAddendIndex].Item2)
                                                    {
                                                        // The curves are cloned before regrouping. Every
                                                        // curve must implement ICloneable, or the cast
                                                        // throws.
                                                        newCurves.Add((ICurve3D)((ICloneable)old).Clone());
                                                    }

                                                    // The run keeps its face ID and restarts with the
                                                    // first curve, while the pieces after each gap are
                                                    // appended at the end of runs.
                                                    runs[runAddendIndex] = new Tuple<int, List<ICurve3D>>(runs[runAddendIndex].Item1, new List<ICurve3D>());

                                                    runs[runAddendIndex].Item2.Add(newCurves[0]);
                                                    int targetIndex = runAddendIndex;
                                                    for (int j = 1; j < newCurves.Count; j++)
                                                    {
                                                        ICurve3D prev = newCurves[j - 1];
                                                        ICurve3D line = newCurves[j];

                                                        // Two neighbours count as connected if any endpoint
                                                        // of one equals any endpoint of the other, and only
                                                        // neighbours in list order are compared. Example:
                                                        // A-B, B-C, D-E keeps A-B and B-C here and moves D-E
                                                        // to a new run with the same face ID.
                                                        if (prev.StartPoint != line.StartPoint)
                                                        {
                                                            if (prev.EndPoint != line.EndPoint)
                                                            {
                                                                if (prev.StartPoint != line.EndPoint)
                                                                {
                                                                    if (prev.EndPoint != line.StartPoint)
                                                                    {
                                                                        // New runs go past the current index, so the
                                                                        // descending loop does not trim or split them again
                                                                        // in this pass. Later curves keep going to the
                                                                        // newest run until the next gap.
                                                                        runs.Add(new Tuple<int, List<ICurve3D>>(runs[runAddendIndex].Item1, new List<ICurve3D>()));
                                                                        targetIndex = runs.Count - 1;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        runs[targetIndex].Item2.Add(line);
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
        }
    }
}
