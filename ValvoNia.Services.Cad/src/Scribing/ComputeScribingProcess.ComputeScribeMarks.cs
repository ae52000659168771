/*
 * Builds positioning scribe marks where two parts touch and stores them in PartPaths. For each
 * scribable face and each touching part in CurveGroups, it takes the nearest contact faces, finds
 * where each contact curve's scribe path lies on the face, and finds a scribable linked face on
 * the other part. A pair of crossing segments, one per part, is checked against both face outlines
 * and moved to stepped, end or point-based positions when it does not fit. The best pair is then
 * chosen by plane priority, plus every division pair. partLinks stops the reverse visit, and
 * PartPlaneFlags caches new CanScribe results.
 */
namespace ValvoNia.Services.Cad.Scribing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Scribing;
    using Jalvavel.Processes;
    using PositionMark = System.Tuple<ValvoNia.Cad.Cam3D.PartPlane, int, int, ValvoNia.Cad.Geometry.Geometry3D.ICurve3D, int, ValvoNia.Cad.Geometry.Geometry3D.ICurve3D, bool, System.Tuple<bool, bool>>;

    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        /// <summary>
        /// Nothing is returned; every result goes into PartPaths, and PartPlaneFlags may gain
        /// entries for faces whose scribe state had not been computed yet, so callers read those
        /// members afterwards. An exception inside one part pair is logged and the next pair runs.
        /// OperationCanceledException is rethrown out of the whole method as soon as Cancel is
        /// seen, so a cancelled run leaves PartPaths holding only the pairs finished so far.
        /// </summary>
        private void ComputeScribeMarks()
        {
            // With IsEnabled2 false the method returns before reading any other member.
            if (!IsEnabled2)
                return;

            // Marks are built only from the contact curves, so the pass stops when HasCurveData is
            // set or the mark length is zero or negative. With positioningMarkLength at 0 every
            // mark segment built below would shrink to a single point.
            if (HasCurveData || positioningMarkLength <= 0d)
                return;

            // CurveGroups is read as part id, then face id, then other part id, then a list of
            // pairs holding a face index on the other part and that face's contact curves. A null
            // or empty map leaves nothing to visit.
            if (CurveGroups == null || CurveGroups.Count <= 0)
                return;

            // With addScribingOnSecondaries false the pass is skipped before any shared state is
            // touched.
            if (!addScribingOnSecondaries)
                return;

            // This records, in both directions, the part pairs that already produced marks: when a
            // mark is written, each part id is added to the other's list. A pair is skipped only
            // when both directions are present. That check suppresses the reverse visit, with
            // otherPartId as the part and partId as the other, after the first visit succeeds.
            // Pairs that produced no mark are never recorded, so their reverse visit still runs
            // and gets its own chance.
            Dictionary<int, List<int>> partLinks = new Dictionary<int, List<int>>();

            foreach (var partKey in CurveGroups.Keys)
            {
                // The context objects chain each loop level to its parent: part, face, other part,
                // closest face, curve, linked face and the search levels below. Their fields are
                // assigned before that object's predicate is handed to Where. Keep each assignment
                // ahead of the Where call that uses it when editing these loops.
                var partContext = new PartContext();
                partContext.Owner = this;
                partContext.partId = partKey;
                var partId = partContext.partId;

                foreach (var faceKey in CurveGroups[partId].Keys)
                {
                    var faceContext = new FaceContext();
                    faceContext.PartContext = partContext;
                    faceContext.faceId = faceKey;
                    var faceId = faceContext.faceId;

                    // face1 is the part face that the main marks go on. Its plane, taken in this
                    // part's frame, is the reference for ranking the other part's contact faces by
                    // distance.
                    Face3D face1 = PartFaces[partId][faceId];

                    // PartPlaneFlags holds a plane and a can-scribe flag per face. Faces whose
                    // flag is false get no marks, but they stay in CurveGroups and are just passed
                    // over here.
                    if (!PartPlaneFlags[partId][faceId].Item2)
                        continue;

                    // Each touching part is handled inside its own try block, so a failure ends
                    // only the current pair and not the face or part loop.
                    foreach (var otherKey in CurveGroups[partId][faceId].Keys)
                    {
                        var otherContext = new OtherPartContext();
                        otherContext.FaceContext = faceContext;
                        otherContext.otherPartId = otherKey;
                        var otherPartId = otherContext.otherPartId;

                        // Cancellation is checked per other part, per curve, per linked face and
                        // per searched face, so a long pass stops quickly. Cancellation is not
                        // caught by the handler below.
                        if (Cancel) throw new OperationCanceledException();
                        try
                        {
                            // Both coordinate systems come from the stored part matrices. Judging
                            // by use below, transform carries other-part geometry into this part's
                            // frame: contact face outlines are moved by it before they are
                            // measured against face1. transformationId carries this part's
                            // geometry into the other part's frame. The two are built as opposite
                            // ToAnotherCS calls and must stay paired.
                            var partCs = new CoordinateSystem3D(PartMatrices[partId]);
                            var otherPartCs = new CoordinateSystem3D(PartMatrices[otherPartId]);
                            var transformationId = partCs.ToAnotherCS(otherPartCs);
                            var transform = otherPartCs.ToAnotherCS(partCs);

                            // Division placement needs Division mode and at least one entry in
                            // pointNormals for either part. When this is false, a mark that does
                            // not fit falls back to the stepped search instead.
                            bool canBeHorizontalDivision = positioningMarkMode == PositioningMarkMode.Division && ((pointNormals.ContainsKey(otherPartId) && pointNormals[otherPartId].Count > 0) || (pointNormals.ContainsKey(partId) && pointNormals[partId].Count > 0));

                            // This continue leaves the try block and moves to the next other part.
                            // It fires only when partLinks[partId] and partLinks[otherPartId]
                            // already name each other.
                            if (partLinks.ContainsKey(partId) && partLinks[partId].Contains(otherPartId)
                                && partLinks.ContainsKey(otherPartId) && partLinks[otherPartId].Contains(partId)) continue;

                            // facesToScribe collects every contact face tied for the smallest
                            // average distance to face1. bradavanPositionMark collects all
                            // candidate marks for this pair before the selection at the end.
                            var facesToScribe = new List<Tuple<int, List<ICurve3D>>>();
                            otherContext.bradavanPositionMark = new List<PositionMark>();

                            List<ICurve3D> curvesInContacts = null;
                            double distanceMin = double.MaxValue;

                            // This ranks the other part's contact faces by how far their outline
                            // lies from face1's plane. Each outline curve is moved into this
                            // part's frame, and the mean of its start and end distances is added
                            // to a sum. The sum is then divided by the number of contact curves of
                            // that face. A face with no contact curves is skipped and can never be
                            // chosen.
                            foreach (var contactface in CurveGroups[partId][faceId][otherPartId])
                            {
                                // TransformBy is applied to clones of the face and its curves, so
                                // the outline stored in PartFaces is measured without being moved.
                                var face = (Face3D)PartFaces[otherPartId][contactface.Item1].Clone();
                                double distanceAverage = 0;
                                if (contactface.Item2.Count > 0)
                                {
                                    foreach (var curveHi1 in (face.Outline as Path<ICurve3D>).Curves)
                                    {
                                        var tmp = (ICurve3D)((ICloneable)curveHi1).Clone();
                                        tmp.TransformBy(transform);
                                        distanceAverage += (tmp.StartPoint.DistanceTo(face1.GetPlane(true)) + tmp.EndPoint.DistanceTo(face1.GetPlane(true))) / 2;
                                    }

                                    distanceAverage /= contactface.Item2.Count;

                                    // A face is kept when it is closer than the best so far or
                                    // within 0.0001 of it. Example: averages 2.0, 5.0 and 2.00005
                                    // keep the first and third, and a later 1.0 clears both and
                                    // keeps only itself. Because distanceMin moves to each tied
                                    // value, the averages 2.0, 2.00008 and 2.00016 are all kept,
                                    // even though the first and last differ by 0.00016.
                                    if (distanceAverage < distanceMin ||
                                        Math.Abs(distanceAverage - distanceMin) < 0.0001)
                                    {
                                        // Only a strictly smaller distance clears the list. The
                                        // first face also takes this branch because its gap to
                                        // double.MaxValue exceeds the tolerance, but the list is
                                        // still empty at that point.
                                        if (Math.Abs(distanceAverage - distanceMin) >= 0.0001)
                                            facesToScribe.Clear();
                                        distanceMin = distanceAverage;
                                        // Each kept face gets its own list of cloned contact
                                        // curves, built fresh for that face.
                                        curvesInContacts = new List<ICurve3D>();
                                        foreach (var curveInContact in contactface.Item2)
                                        {
                                            curvesInContacts.Add(((ICloneable)curveInContact).Clone() as ICurve3D);
                                        }

                                        facesToScribe.Add(new Tuple<int, List<ICurve3D>>(contactface.Item1, curvesInContacts));
                                    }
                                }
                            }

                            // Every tied closest face is processed in turn, so one pair can gather
                            // candidate marks from more than one contact face.
                            if (facesToScribe != null && facesToScribe.Count > 0)
                            {
                                for (var i = 0; i < facesToScribe.Count; i++)
                                {
                                    var closestContext = new ClosestFaceContext();
                                    closestContext.PartContext = otherContext;
                                    closestContext.closestFace = facesToScribe[i];

                                    // Entries with a negative face index, a null curve list or no
                                    // curves are skipped before any face work is done.
                                    if (closestContext.closestFace == null || closestContext.closestFace.Item2 == null || closestContext.closestFace.Item1 <= -1 ||
                                        closestContext.closestFace.Item2.Count <= 0) continue;

                                    // GetScribeFaces is called with true for the faces used in
                                    // every inside test on the main part, and with false for the
                                    // fallback faces. Both calls take the same part and face, and
                                    // faces2[m] is paired with faces1[m] by position.
                                    List<Face3D> faces1 = GetScribeFaces(partId, faceId, true);
                                    if (faces1 == null || faces1.Count <= 0)
                                        continue;

                                    for (int m = 0; m < faces1.Count; m++)
                                    {
                                        var faceOriginal = faces1[m];
                                        List<Face3D> faces2 = GetScribeFaces(partId, faceId, false);
                                        Face3D faceComplete = null;

                                        if (faces2.Count > 0)
                                        {
                                            faceComplete = faces2[m];
                                        }

                                        if (faceOriginal.Outline == null || faceOriginal.Outline.Curves == null || faceOriginal.Outline.Curves.Count <= 0)
                                            continue;

                                        // This one outline normal is passed to every IsInside test
                                        // against faceOriginal. The fallback tests against
                                        // faceComplete below use it as well.
                                        var normal3DOriginalCurve = faceOriginal.Outline.GetNormal();

                                        foreach (var curve in closestContext.closestFace.Item2)
                                        {
                                            var curveContext = new CurveContext();
                                            curveContext.ClosestContext = closestContext;

                                            if (Cancel) throw new OperationCanceledException();

                                            // Three copies of the contact curve are kept.
                                            // curveToDrawInFace is replaced by the part of the
                                            // scribe path that falls on the face. originalCurve
                                            // can later be replaced by a projection onto another
                                            // face. lineSegment is reshaped into the main mark,
                                            // and it is null when the curve is not a Segment3D.
                                            var curveToDrawInFace = (ICurve3D)((ICloneable)curve).Clone();
                                            curveContext.originalCurve = (ICurve3D)((ICloneable)curve).Clone();
                                            var lineSegment = ((ICloneable)curveContext.originalCurve).Clone() as Segment3D;
                                            // The part's deformed state decides whether
                                            // GetScribePaths treats the face as curved; a null
                                            // state is passed as not curved.
                                            var deformation = Parts[partId].GetDeformedState();
                                            bool isInside = false;

                                            // The contact curve is turned into scribe paths on
                                            // faceOriginal. The first path curve whose start,
                                            // middle or end lies inside the face, with tolerance
                                            // 0.5, becomes curveToDrawInFace, and both loops stop
                                            // at that curve.
                                            var paths = GetScribePaths(faceOriginal, PartPlaneFlags[partId][faceId].Item1, new List<ICurve3D> { curveContext.originalCurve }, HasCurveData,
                                                deformation != null && deformation.State == PartDeformationState.Curved, deformation, 0d);

                                            if (paths != null && paths.Count > 0)
                                            {
                                                foreach (var path in paths)
                                                {
                                                    foreach (var pathCurve in path.Curves)
                                                    {
                                                        isInside = EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, pathCurve.StartPoint, 0d, true, 0.5)
                                                            || EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, pathCurve.MidPoint, 0d, true, 0.5)
                                                            || EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, pathCurve.EndPoint, 0d, true, 0.5);

                                                        if (isInside)
                                                        {
                                                            curveToDrawInFace = (ICurve3D)((ICloneable)pathCurve).Clone();
                                                            break;
                                                        }
                                                    }

                                                    if (isInside)
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // When faceOriginal yields no path, the same search
                                                // runs on faceComplete, still using faceOriginal's
                                                // normal. If this also finds nothing, isInside stays
                                                // false and the curve is dropped just below.
                                                paths = GetScribePaths(faceComplete, PartPlaneFlags[partId][faceId].Item1, new List<ICurve3D> { curveContext.originalCurve }, HasCurveData,
                                                    deformation != null && deformation.State == PartDeformationState.Curved, deformation, 0d);

                                                if (paths != null && paths.Count > 0)
                                                {
                                                    foreach (var path in paths)
                                                    {
                                                        foreach (var pathCurve in path.Curves)
                                                        {
                                                            isInside = EyeshotHelper.IsInside(faceComplete, normal3DOriginalCurve, pathCurve.StartPoint, 0d, true, 0.5)
                                                                || EyeshotHelper.IsInside(faceComplete, normal3DOriginalCurve, pathCurve.MidPoint, 0d, true, 0.5)
                                                                || EyeshotHelper.IsInside(faceComplete, normal3DOriginalCurve, pathCurve.EndPoint, 0d, true, 0.5);

                                                            if (isInside)
                                                            {
                                                                curveToDrawInFace = (ICurve3D)((ICloneable)pathCurve).Clone();
                                                                break;
                                                            }
                                                        }

                                                        if (isInside)
                                                            break;
                                                    }
                                                }
                                            }

                                            // faceOriginal's outline was already checked before
                                            // the curve loop, so in practice isInside decides
                                            // whether this curve goes on.
                                            bool hasOutline = faceOriginal != null && faceOriginal.Outline != null && faceOriginal.Outline.Curves != null && faceOriginal.Outline.Curves.Count > 0;

                                            if (!(hasOutline && isInside))
                                                continue;

                                            // This lists the distinct faces of the other part,
                                            // taken from Item3 of its itemIndexes entries, that
                                            // the predicate links to the original curve. Each one
                                            // becomes a candidate linked face for the other part's
                                            // mark.
                                            var linkedFaces = itemIndexes[otherPartId]
                                                .Where(curveContext.MatchesOriginalCurve)
                                                .Select(l => l.Item3)
                                                .Distinct()
                                                .ToList();

                                            for (var k = 0; k < linkedFaces.Count; k++)
                                            {
                                                var linkedContext = new LinkedFaceContext();
                                                linkedContext.CurveContext = curveContext;

                                                if (Cancel) throw new OperationCanceledException();

                                                linkedContext.linkedFace = linkedFaces[k];

                                                // A linked face with no PartPlaneFlags entry is
                                                // skipped outright. Only faces that already have an
                                                // entry can be used directly or replaced by the
                                                // searches below.
                                                if (!PartPlaneFlags[otherPartId].ContainsKey(linkedContext.linkedFace))
                                                    continue;

                                                // Item4 of the first matching entry is the index of
                                                // this curve in the linked face's outline. First
                                                // throws when nothing matches, and that aborts the
                                                // rest of this part pair through the catch below.
                                                int curveIndex = itemIndexes[otherPartId]
                                                    .Where(linkedContext.MatchesCurveOnLinkedFace)
                                                    .Select(l => l.Item4)
                                                    .First();

                                                // When the linked face cannot be scribed, two
                                                // searches look for a replacement on the other part.
                                                // The first walks the linked face's outline for an
                                                // edge parallel to the contact curve. It then looks
                                                // for another face sharing that edge whose matching
                                                // curve lies within one profile thickness. The
                                                // second runs only if the face is still unscribable,
                                                // and looks for a face parallel to the linked face
                                                // within the profile thickness. Either search can
                                                // change linkedContext.linkedFace and curveIndex.
                                                if (!PartPlaneFlags[otherPartId][linkedContext.linkedFace].Item2)
                                                {
                                                    var linkedOutline = PartFaces[otherPartId][linkedContext.linkedFace].Outline;

                                                    if (linkedOutline?.Curves?.Count > 0)
                                                    {
                                                        var linkedContext2 = new LinkedFaceContext2();
                                                        linkedContext2.LinkedFilter = linkedContext;
                                                        bool found = false;
                                                        linkedContext2.linkedFaceId = linkedContext2.LinkedFilter.linkedFace;

                                                        foreach (var linkedCurve in PartFaces[otherPartId][linkedContext2.linkedFaceId].Outline.Curves)
                                                        {
                                                            var curveLink = new CurveLinkFilter();
                                                            curveLink.LinkedContext = linkedContext2;
                                                            curveLink.Curve = linkedCurve;

                                                            // Outline curves are moved into this part's frame
                                                            // before they are compared with originalCurve, which
                                                            // is in that frame.
                                                            var transformedCurve = (ICurve3D)((ICloneable)curveLink.Curve).Clone();
                                                            transformedCurve.TransformBy(transform);

                                                            // A curve whose ends match the original curve's, in
                                                            // either order and within maximumDistance, is the
                                                            // contact curve itself and is skipped. Only the
                                                            // other edges of the linked face are searched.
                                                            bool sameEnds = transformedCurve.StartPoint.Equals(curveContext.originalCurve.StartPoint, maximumDistance)
                                                                && transformedCurve.EndPoint.Equals(curveContext.originalCurve.EndPoint, maximumDistance);
                                                            bool reversedEnds = transformedCurve.StartPoint.Equals(curveContext.originalCurve.EndPoint, maximumDistance)
                                                                && transformedCurve.EndPoint.Equals(curveContext.originalCurve.StartPoint, maximumDistance);

                                                            if (sameEnds || reversedEnds)
                                                                continue;

                                                            var originalDirection = new Vector3D(curveContext.originalCurve.EndPoint - curveContext.originalCurve.StartPoint);
                                                            var linkedDirection = new Vector3D(transformedCurve.EndPoint - transformedCurve.StartPoint);

                                                            // Only curves whose start-to-end direction is
                                                            // colinear with the contact curve's, within 0.001,
                                                            // go on to the face search.
                                                            if (!Vector3D.AreColinear(originalDirection, linkedDirection, 0.001))
                                                                continue;

                                                            var search = new OtherFaceSearch();
                                                            search.CurveContext = curveLink;
                                                            // These are the faces that the predicate links to
                                                            // this outline curve. The linked face itself is
                                                            // skipped inside the loop.
                                                            search.bradavanOtherFaces = itemIndexes[otherPartId]
                                                                .Where(curveLink.MatchesLinkedCurve)
                                                                .Select(l => l.Item3)
                                                                .Distinct()
                                                                .ToList();

                                                            if (search.bradavanOtherFaces == null || search.bradavanOtherFaces.Count <= 0)
                                                                continue;

                                                            for (search.FaceIndex = 0; search.FaceIndex < search.bradavanOtherFaces.Count; search.FaceIndex++)
                                                            {
                                                                if (Cancel) throw new OperationCanceledException();

                                                                var otherFaceId = search.bradavanOtherFaces[search.FaceIndex];

                                                                if (otherFaceId == linkedContext2.linkedFaceId)
                                                                    continue;

                                                                var otherPart = Parts[otherPartId];
                                                                var otherProfile = otherPart.GetProfile();

                                                                // Missing flags are filled in lazily. CanScribe runs
                                                                // once for the face, and its plane and result are
                                                                // stored so later visits reuse them. The face is
                                                                // added even when it cannot be scribed, with a false
                                                                // flag, and then fails the check that follows.
                                                                if (!PartPlaneFlags[otherPartId].ContainsKey(otherFaceId))
                                                                {
                                                                    var otherDeformation = otherPart.GetDeformedState();
                                                                    var faceOtherPart = PartFaces[otherPartId][otherFaceId];

                                                                    bool canScribe = CanScribe(out var otherPlane, faceOtherPart, otherProfile,
                                                                        otherDeformation != null && otherDeformation.State == PartDeformationState.Curved, otherDeformation);

                                                                    PartPlaneFlags[otherPartId].Add(otherFaceId, new Tuple<PartPlane, bool>(otherPlane, canScribe));
                                                                }

                                                                if (!PartPlaneFlags[otherPartId].ContainsKey(otherFaceId) || !PartPlaneFlags[otherPartId][otherFaceId].Item2)
                                                                    continue;

                                                                // The curve at curveIndex on the linked face and the
                                                                // matching curve on the candidate face are compared
                                                                // through their midpoints.
                                                                var linkedCurveAtIndex = PartFaces[otherPartId][linkedContext2.linkedFaceId].Outline.Curves[curveIndex];

                                                                int otherCurveIndex = itemIndexes[otherPartId]
                                                                    .Where(search.MatchesOtherFaces)
                                                                    .Select(l => l.Item4)
                                                                    .First();

                                                                var otherCurve = PartFaces[otherPartId][otherFaceId].Outline.Curves[otherCurveIndex];

                                                                double thickness = double.MinValue;

                                                                // For a tube, the wall thickness is the limit. Other
                                                                // profiles use the larger of the maximum flange
                                                                // thickness and the web thickness. Example: flange
                                                                // 12 and web 8 give 12, so midpoints 11.9 apart pass
                                                                // and 12.1 apart fail; the 0.0001 margin lets
                                                                // exactly 12 pass.
                                                                if (otherProfile.Type == SectionType.Tube)
                                                                    thickness = otherProfile.GetThickness();
                                                                else
                                                                    thickness = Math.Max(otherProfile.GetMaxFlangeThickness(false), otherProfile.GetWebThickness(false));

                                                                // A match makes the candidate face the linked face
                                                                // and takes its curve index from the alternate
                                                                // predicate. found then ends both the face loop and
                                                                // the outline loop.
                                                                if (Point3D.Distance(linkedCurveAtIndex.MidPoint, otherCurve.MidPoint, 8) < thickness + 0.0001)
                                                                {
                                                                    found = true;

                                                                    curveIndex = itemIndexes[otherPartId]
                                                                        .Where(search.MatchesOtherFacesAlt)
                                                                        .Select(l => l.Item4)
                                                                        .First();

                                                                    linkedContext.linkedFace = otherFaceId;
                                                                    break;
                                                                }
                                                            }

                                                            if (found)
                                                                break;
                                                        }
                                                    }

                                                    // This second search runs when the first found
                                                    // nothing or found only an unscribable face. A
                                                    // candidate face passes only if three things hold:
                                                    // the predicate lists none of its faces on the
                                                    // linked face, its normal is colinear with the
                                                    // linked face normal, and the linked outline
                                                    // midpoint lies within the profile thickness of its
                                                    // plane. The first candidate that passes replaces
                                                    // the linked face.
                                                    if (!PartPlaneFlags[otherPartId][linkedContext.linkedFace].Item2)
                                                    {
                                                        var otherFaces = itemIndexes[otherPartId]
                                                            .Where(linkedContext.IsOtherThanLinkedFace)
                                                            .Select(l => l.Item3)
                                                            .Distinct()
                                                            .ToList();

                                                        if (otherFaces != null && otherFaces.Count > 0)
                                                        {
                                                            foreach (var otherFaceKey in otherFaces)
                                                            {
                                                                var indexedContext = new IndexedFaceContext();
                                                                indexedContext.LinkedFilter = linkedContext;
                                                                indexedContext.indOtherFace = otherFaceKey;

                                                                var facesOnLinked = itemIndexes[otherPartId]
                                                                    .Where(indexedContext.MatchesOtherFaceOnLinked)
                                                                    .Select(l => l.Item3)
                                                                    .Distinct()
                                                                    .ToList();

                                                                // Any entry tying this face to the linked one rules
                                                                // it out; only faces with no such entries are tried
                                                                // further.
                                                                if (facesOnLinked != null && facesOnLinked.Count != 0)
                                                                    continue;

                                                                var linkedNormal = PartFaces[otherPartId][linkedContext.linkedFace].Normal;
                                                                var otherNormal = PartFaces[otherPartId][indexedContext.indOtherFace].Normal;

                                                                if (!Vector3D.AreColinear(linkedNormal, otherNormal, 0.001))
                                                                    continue;

                                                                var otherPart = Parts[otherPartId];
                                                                var otherProfile = otherPart.GetProfile();

                                                                double verticalThickness = double.MinValue;

                                                                // This follows the same thickness rule as the first
                                                                // search, except that an inverted C2 compose profile
                                                                // uses the larger of C2_Profile.C and the web
                                                                // thickness.
                                                                if (otherProfile.Type == SectionType.Tube)
                                                                    verticalThickness = otherProfile.GetThickness();
                                                                else if (otherProfile.Type == SectionType.Compose && otherProfile.SubType == SectionSubType.C2Inverted)
                                                                    verticalThickness = Math.Max((otherProfile as C2_Profile).C, otherProfile.GetWebThickness(false));
                                                                else
                                                                    verticalThickness = Math.Max(otherProfile.GetMaxFlangeThickness(false), otherProfile.GetWebThickness(false));

                                                                // A face whose plane is at least the thickness plus
                                                                // 0.0001 away from the linked face's outline
                                                                // midpoint is skipped.
                                                                if (PartFaces[otherPartId][linkedContext.linkedFace].Outline.MidPoint.DistanceTo(PartFaces[otherPartId][indexedContext.indOtherFace].GetPlane(false)) >= verticalThickness + 0.0001)
                                                                    continue;

                                                                var closestCurves = itemIndexes[otherPartId]
                                                                    .Where(indexedContext.MatchesClosestFaceOther)
                                                                    .Select(l => l.Item4)
                                                                    .Distinct()
                                                                    .ToList();

                                                                if (closestCurves == null || closestCurves.Count <= 0)
                                                                    continue;

                                                                // The chosen face is given a flag here if it has
                                                                // none, but it is not checked for scribability in
                                                                // this block. The check after the block drops it
                                                                // when its flag is false.
                                                                if (!PartPlaneFlags[otherPartId].ContainsKey(indexedContext.indOtherFace))
                                                                {
                                                                    var otherDeformation = otherPart.GetDeformedState();
                                                                    var faceOtherPart = PartFaces[otherPartId][indexedContext.indOtherFace];

                                                                    bool canScribe = CanScribe(out var otherPlane, faceOtherPart, otherProfile,
                                                                        otherDeformation != null && otherDeformation.State == PartDeformationState.Curved, otherDeformation);

                                                                    PartPlaneFlags[otherPartId].Add(indexedContext.indOtherFace, new Tuple<PartPlane, bool>(otherPlane, canScribe));
                                                                }

                                                                // The contact curve is projected onto the new face.
                                                                // curveToDrawInFace is moved into the other part's
                                                                // frame in place, its ends are projected onto the
                                                                // face plane, and the result is moved back. That
                                                                // leaves originalCurve and lineSegment in this
                                                                // part's frame again. The break keeps the first
                                                                // passing face.
                                                                linkedContext.linkedFace = indexedContext.indOtherFace;
                                                                curveIndex = closestCurves[0];

                                                                var projectedCurve = ((ICloneable)PartFaces[otherPartId][linkedContext.linkedFace].Outline.Curves[curveIndex]).Clone() as Segment3D;
                                                                curveToDrawInFace.TransformBy(transformationId);
                                                                projectedCurve.StartPoint = curveToDrawInFace.StartPoint.ProjectTo(PartFaces[otherPartId][linkedContext.linkedFace].GetPlane(true));
                                                                projectedCurve.EndPoint = curveToDrawInFace.EndPoint.ProjectTo(PartFaces[otherPartId][linkedContext.linkedFace].GetPlane(true));
                                                                projectedCurve.TransformBy(transform);
                                                                curveContext.originalCurve = (ICurve3D)projectedCurve.Clone();
                                                                lineSegment = (Segment3D)projectedCurve.Clone();
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }

                                                // The linked face may have been replaced by this
                                                // point. A face that is still unscribable gives no
                                                // mark for this linked face.
                                                if (!PartPlaneFlags[otherPartId][linkedContext.linkedFace].Item2)
                                                    continue;

                                                // lineSegment becomes a piece of length
                                                // positioningMarkLength, centred on the middle of
                                                // originalCurve and lying along it. Example: an
                                                // original curve from (0,0,0) to (100,0,0) with
                                                // length 20 gives (40,0,0) to (60,0,0).
                                                // originalCurve has to be a Segment3D here for its
                                                // Direction to be read.
                                                lineSegment.StartPoint = curveContext.originalCurve.PointAt(0.5);
                                                lineSegment.StartPoint.TransformBy(new Translation3D((curveContext.originalCurve as Segment3D).Direction * (-positioningMarkLength / 2d)).Matrix);
                                                lineSegment.EndPoint = curveContext.originalCurve.PointAt(0.5);
                                                lineSegment.EndPoint.TransformBy(new Translation3D((curveContext.originalCurve as Segment3D).Direction * (positioningMarkLength / 2d)).Matrix);

                                                if (lineSegment == null)
                                                    continue;

                                                ICurve3D linkedCurveCopy = null;

                                                // linkedCurveCopy is the edge of the linked face
                                                // that the other part's mark is placed against, in
                                                // the other part's frame.
                                                if (curveIndex >= 0)
                                                    linkedCurveCopy = ((ICloneable)PartFaces[otherPartId][linkedContext.linkedFace].Outline.Curves[curveIndex]).Clone() as ICurve3D;

                                                if (linkedCurveCopy == null)
                                                    continue;

                                                // The other part's mark is tried against each scribe
                                                // face of the linked face. Every face that passes
                                                // adds its own candidate mark.
                                                var linkedFaces2D = GetScribeFaces(otherPartId, linkedContext.linkedFace, true);

                                                if (linkedFaces2D == null || linkedFaces2D.Count <= 0)
                                                    continue;

                                                foreach (var linkedFace2D in linkedFaces2D)
                                                {
                                                    if (linkedFace2D.Outline == null || linkedFace2D.Outline.Curves == null || linkedFace2D.Outline.Curves.Count <= 0)
                                                        continue;

                                                    // markFaceId starts as the current face. It is
                                                    // changed only for tube corners below, where the
                                                    // mark moves to another face of this part.
                                                    int markFaceId = faceId;
                                                    var linkedNormal2D = linkedFace2D.Outline.GetNormal();
                                                    var otherLine = ((ICloneable)linkedCurveCopy).Clone() as Segment3D;

                                                    // otherLine starts where the middle of the contact
                                                    // curve projects onto the linked curve, after being
                                                    // moved into the other part's frame. It runs one
                                                    // full mark length along that curve, so it is not
                                                    // centred the way lineSegment is.
                                                    var midPoint = (Point3D)curveContext.originalCurve.PointAt(0.5).Clone();
                                                    midPoint.TransformBy(transformationId.Matrix);
                                                    midPoint = midPoint.ProjectTo(linkedCurveCopy as Segment3D);

                                                    otherLine.StartPoint = (Point3D)midPoint.Clone();
                                                    otherLine.EndPoint = (Point3D)midPoint.Clone();
                                                    otherLine.EndPoint.TransformBy(new Translation3D((linkedCurveCopy as Segment3D).Direction * positioningMarkLength).Matrix);

                                                    if (lineSegment == null || otherLine == null)
                                                        continue;

                                                    // Each mark segment is turned in its own face's
                                                    // plane: moved into local coordinates, converted to
                                                    // 2D, rotated 90 degrees, and converted back at its
                                                    // original Z before returning to global coordinates.
                                                    var toMainLocal = PartFaces[partId][faceId].GetPlane(true).CS.FromGlobalToLocal();
                                                    var toMainGlobal = PartFaces[partId][faceId].GetPlane(true).CS.FromLocalToGlobal();
                                                    var toLinkedLocal = PartFaces[otherPartId][linkedContext.linkedFace].GetPlane(true).CS.FromGlobalToLocal();
                                                    var toLinkedGlobal = PartFaces[otherPartId][linkedContext.linkedFace].GetPlane(true).CS.FromLocalToGlobal();
                                                    ICurve2D curve2D = null;

                                                    // These copies keep the along-curve direction from
                                                    // before the rotation. The stepped and division
                                                    // placements restart from them each time.
                                                    var lineSegmentStart = lineSegment.Clone() as Segment3D;
                                                    var otherLineStart = otherLine.Clone() as Segment3D;

                                                    // The main mark is rotated about its midpoint, so it
                                                    // crosses the contact curve at its centre. Example:
                                                    // a piece from x=40 to x=60 on y=0 becomes x=50 with
                                                    // y running from -10 to 10.
                                                    lineSegment.TransformBy(toMainLocal);
                                                    curve2D = lineSegment.ToCurve2D() as Segment2D;
                                                    curve2D.Rotate(new Rotation2D(Utility.DegreesToRadians(90d), curve2D.MidPoint));
                                                    lineSegment = curve2D.ToCurve3D(lineSegment.StartPoint.Z) as Segment3D;
                                                    lineSegment.TransformBy(toMainGlobal);

                                                    // The other mark is rotated about its start point,
                                                    // so it begins on the linked curve and points away
                                                    // from it at right angles.
                                                    otherLine.TransformBy(toLinkedLocal);
                                                    curve2D = otherLine.ToCurve2D() as Segment2D;
                                                    curve2D.Rotate(new Rotation2D(Utility.DegreesToRadians(90d), curve2D.StartPoint));
                                                    otherLine = curve2D.ToCurve3D(otherLine.StartPoint.Z) as Segment3D;
                                                    otherLine.TransformBy(toLinkedGlobal);

                                                    // A ray 10000 long is cast from the other mark's
                                                    // start along its direction. The mark is pushed to
                                                    // the nearest point where the ray meets the linked
                                                    // face outline in a unique intersection, and it
                                                    // moves by 1 when there is no such hit. Example:
                                                    // hits at 3 and 12 move it by 3. Every outline curve
                                                    // is cast to Segment3D, so an arc in the outline
                                                    // throws and ends the pair through the catch.
                                                    double offset = 1d;
                                                    var ray = otherLine.Clone() as Segment3D;
                                                    ray.EndPoint.TransformBy(new Translation3D(10000d * otherLine.Direction).Matrix);
                                                    double minDistance = double.MaxValue;

                                                    Point3D intersectionPoint = null;
                                                    foreach (var outlineCurve in linkedFace2D.Outline.Curves)
                                                    {
                                                        if (Segment3D.Intersection((Segment3D)outlineCurve, ray, out intersectionPoint) == SegmentIntersectionType.UniquePoint)
                                                        {
                                                            var distance = Point3D.Distance(intersectionPoint, ray.StartPoint, 8);
                                                            if (distance < minDistance)
                                                            {
                                                                minDistance = distance;
                                                                offset = distance;
                                                            }
                                                        }
                                                    }

                                                    otherLine.Translate(otherLine.Direction * offset);

                                                    // The main mark must have both ends inside its face,
                                                    // while only the start of the other mark is tested
                                                    // against the linked face.
                                                    bool mainInside = EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.StartPoint, 0d, true, 0.5)
                                                        && EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.EndPoint, 0d, true, 0.5);
                                                    bool otherInside = EyeshotHelper.IsInside(linkedFace2D, linkedNormal2D, otherLine.StartPoint, 0d, true, 0.5);
                                                    bool isTubeCorner = false;

                                                    // Two conditions start this step: the main mark
                                                    // sticks out, and both of originalCurve's ends
                                                    // compare unequal to the contact curve's. The main
                                                    // mark is then pushed along its direction to the
                                                    // nearest hit on faceOriginal's outline, the same
                                                    // way as the other mark, and tested again.
                                                    if (!mainInside && curveContext.originalCurve.StartPoint != curve.StartPoint && curveContext.originalCurve.EndPoint != curve.EndPoint)
                                                    {
                                                        offset = 1d;
                                                        var mainRay = lineSegment.Clone() as Segment3D;
                                                        mainRay.EndPoint.TransformBy(new Translation3D(10000d * lineSegment.Direction).Matrix);
                                                        minDistance = double.MaxValue;

                                                        Point3D mainIntersectionPoint = null;
                                                        foreach (var outlineCurve in faceOriginal.Outline.Curves)
                                                        {
                                                            if (Segment3D.Intersection((Segment3D)outlineCurve, mainRay, out mainIntersectionPoint) == SegmentIntersectionType.UniquePoint)
                                                            {
                                                                var distance = Point3D.Distance(mainIntersectionPoint, mainRay.StartPoint, 8);
                                                                if (distance < minDistance)
                                                                {
                                                                    minDistance = distance;
                                                                    offset = distance;
                                                                }
                                                            }
                                                        }

                                                        lineSegment.Translate(lineSegment.Direction * offset);

                                                        mainInside = EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.StartPoint, 0d, true, 0.5)
                                                            && EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.EndPoint, 0d, true, 0.5);

                                                        // On a tube part, a mark that fits after the push is
                                                        // treated as a corner mark. The code looks for a
                                                        // face of this part whose outline normal, moved into
                                                        // the other part's frame, coincides with the linked
                                                        // face normal. That face's outline midpoint must
                                                        // also lie within the other profile's thickness of
                                                        // the linked face plane. Before picking it, every
                                                        // face of this part without a flag goes through
                                                        // CanScribe and is stored only when scribable.
                                                        // markFaceId is then the first flagged face the
                                                        // predicate accepts.
                                                        if (Parts[partId].GetProfile().Type == SectionType.Tube && mainInside)
                                                        {
                                                            isTubeCorner = true;

                                                            var linkedFaceNormal = PartFaces[otherPartId][linkedContext.linkedFace].Normal;
                                                            // The other profile's thickness starts as the larger
                                                            // of flange and web thickness. It is replaced by the
                                                            // wall thickness for a tube, or by the C2 rule for
                                                            // an inverted C2 compose profile.
                                                            var otherThickness = Math.Max(Parts[otherPartId].GetProfile().GetFlangeThickness(false), Parts[otherPartId].GetProfile().GetWebThickness(false));

                                                            if (Parts[otherPartId].GetProfile().Type == SectionType.Tube)
                                                                otherThickness = Parts[otherPartId].GetProfile().GetThickness();
                                                            else if (Parts[otherPartId].GetProfile().Type == SectionType.Compose && Parts[otherPartId].GetProfile().SubType == SectionSubType.C2Inverted)
                                                                otherThickness = Math.Max((Parts[otherPartId].GetProfile() as C2_Profile).C, Parts[otherPartId].GetProfile().GetWebThickness(false));

                                                            for (int partFaceIndex = 0; partFaceIndex < PartFaces[partId].Count; partFaceIndex++)
                                                            {
                                                                var outlinePath = (Path3D)PartFaces[partId][partFaceIndex].Outline.Clone();
                                                                outlinePath.TransformBy(transformationId);
                                                                var outlineNormal = outlinePath.GetNormal();

                                                                if (!Vector3D.AreCoincident(linkedFaceNormal, outlineNormal, 0.001))
                                                                    continue;

                                                                var outlineMidPoint = (Point3D)PartFaces[partId][partFaceIndex].Outline.MidPoint.Clone();
                                                                outlineMidPoint.TransformBy(transformationId.Matrix);

                                                                if (outlineMidPoint.DistanceTo(PartFaces[otherPartId][linkedContext.linkedFace].GetPlane(true)) > otherThickness + 0.0001)
                                                                    continue;

                                                                for (int planeFaceIndex = 0; planeFaceIndex < PartFaces[partId].Count; planeFaceIndex++)
                                                                {
                                                                    if (!PartPlaneFlags[partId].ContainsKey(planeFaceIndex))
                                                                    {
                                                                        var planeFace = PartFaces[partId][planeFaceIndex];

                                                                        if (CanScribe(out var partPlane, planeFace, Parts[partId].GetProfile(),
                                                                            deformation != null && deformation.State == PartDeformationState.Curved, deformation))
                                                                        {
                                                                            if (!PartPlaneFlags[partId].ContainsKey(planeFaceIndex))
                                                                                PartPlaneFlags[partId].Add(planeFaceIndex, new Tuple<PartPlane, bool>(partPlane, true));
                                                                        }
                                                                    }
                                                                }

                                                                // First throws if no flagged face matches, which
                                                                // ends this part pair through the catch.
                                                                markFaceId = PartPlaneFlags[partId]
                                                                    .Where(faceContext.MatchesLinkedPlane)
                                                                    .Select(p => p.Key)
                                                                    .First();
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    // Division points come from the other part when it
                                                    // has any and is not mainPart. Otherwise they come
                                                    // from this part under the same rule. points stays
                                                    // null when neither qualifies, and then the division
                                                    // branch cannot run.
                                                    List<Tuple<Point3D, Vector3D, bool>> points = null;
                                                    bool fromMainPart = false;
                                                    bool fromOtherPart = false;

                                                    if (pointNormals.ContainsKey(otherPartId))
                                                    {
                                                        var otherPoints = pointNormals[otherPartId];

                                                        if (otherPoints != null && otherPoints.Count > 0 && Parts[otherPartId].Id != mainPart.Id)
                                                        {
                                                            points = pointNormals[otherPartId];
                                                            fromOtherPart = true;
                                                        }
                                                    }

                                                    if (!fromOtherPart && pointNormals.ContainsKey(partId))
                                                    {
                                                        var partPoints = pointNormals[partId];

                                                        if (partPoints != null && partPoints.Count > 0 && Parts[partId].Id != mainPart.Id)
                                                        {
                                                            points = pointNormals[partId];
                                                            fromMainPart = true;
                                                        }
                                                    }

                                                    // A tube corner is never valid at this stage. It is
                                                    // placed only by the end positions tried in the loop
                                                    // below.
                                                    bool isMarkValid = mainInside && otherInside && !isTubeCorner;

                                                    // This fallback runs when the centred mark fails and
                                                    // division placement is not available. Up to five
                                                    // positions along the curve are tried, each
                                                    // restarting from the unrotated copies. The shorter
                                                    // of the two curves sets the step, one fifth of its
                                                    // length. The shift from the centred start is half
                                                    // the length minus step times that fifth. Example:
                                                    // length 100 gives shifts of +30, +10, -10, -30 and
                                                    // -50, stopping at the first position that fits.
                                                    if (!isMarkValid && (!canBeHorizontalDivision || (!fromMainPart && !fromOtherPart)))
                                                    {
                                                        int step = 0;
                                                        double mainStep = curveContext.originalCurve.Length / 5d;
                                                        double otherStep = linkedCurveCopy.Length / 5d;
                                                        bool isFirst = false;
                                                        bool isLast = false;

                                                        while ((!isMarkValid || isTubeCorner) && step < 5)
                                                        {
                                                            isFirst = false;
                                                            isLast = false;
                                                            step++;

                                                            if (step == 1)
                                                                isFirst = true;

                                                            if (step == 4)
                                                                isLast = true;

                                                            // For tube corners the steps are rearranged so that
                                                            // only the two ends are used. The first pass lowers
                                                            // step to 0, a shift of +L/2, and the bump at the
                                                            // loop end raises it back to 1. Passes 2 and 3 are
                                                            // skipped. Pass 4 raises step to 5, a shift of -L/2,
                                                            // after which the loop ends. With L at 100 the
                                                            // shifts are +50 and -50.
                                                            if (isTubeCorner)
                                                            {
                                                                if (isFirst)
                                                                    step--;
                                                                else
                                                                {
                                                                    if (!isLast)
                                                                        continue;

                                                                    step++;
                                                                }
                                                            }

                                                            lineSegment = lineSegmentStart.Clone() as Segment3D;
                                                            otherLine = otherLineStart.Clone() as Segment3D;

                                                            // Both marks move by the same distance along their
                                                            // curves. The distance uses originalCurve's length
                                                            // moved into the other part's frame, or the linked
                                                            // curve's length moved into this part's frame,
                                                            // depending on which curve sets the step.
                                                            if (mainStep < otherStep)
                                                            {
                                                                var transformedOriginal = (ICurve3D)((ICloneable)curveContext.originalCurve).Clone();
                                                                transformedOriginal.TransformBy(transformationId);
                                                                lineSegment.Translate(lineSegment.Direction * (curveContext.originalCurve.Length / 2d - step * mainStep));
                                                                otherLine.Translate(otherLine.Direction * (transformedOriginal.Length / 2d - step * mainStep));
                                                            }
                                                            else
                                                            {
                                                                var transformedLinked = (ICurve3D)((ICloneable)linkedCurveCopy).Clone();
                                                                transformedLinked.TransformBy(transform);
                                                                lineSegment.Translate(lineSegment.Direction * (transformedLinked.Length / 2d - step * otherStep));
                                                                otherLine.Translate(otherLine.Direction * (linkedCurveCopy.Length / 2d - step * otherStep));
                                                            }

                                                            // At tube ends both marks are moved by edgeGap, with
                                                            // opposite signs at the first and the last end. A
                                                            // zero or negative edgeGap leaves them at the exact
                                                            // end positions.
                                                            if (isTubeCorner && edgeGap > 0d && (isFirst || isLast))
                                                            {
                                                                lineSegment.Translate(lineSegment.Direction * (isFirst ? 1 : -1) * edgeGap);
                                                                otherLine.Translate(otherLine.Direction * (isFirst ? 1 : -1) * edgeGap);
                                                            }

                                                            // The same rotation and outline push used for the
                                                            // centred mark are applied at the new position.
                                                            lineSegment.TransformBy(toMainLocal);
                                                            curve2D = lineSegment.ToCurve2D() as Segment2D;
                                                            curve2D.Rotate(new Rotation2D(Utility.DegreesToRadians(90d), curve2D.MidPoint));
                                                            lineSegment = curve2D.ToCurve3D(lineSegment.StartPoint.Z) as Segment3D;
                                                            lineSegment.TransformBy(toMainGlobal);

                                                            otherLine.TransformBy(toLinkedLocal);
                                                            curve2D = otherLine.ToCurve2D() as Segment2D;
                                                            curve2D.Rotate(new Rotation2D(Utility.DegreesToRadians(90d), curve2D.StartPoint));
                                                            otherLine = curve2D.ToCurve3D(otherLine.StartPoint.Z) as Segment3D;
                                                            otherLine.TransformBy(toLinkedGlobal);

                                                            offset = 1d;
                                                            ray = otherLine.Clone() as Segment3D;
                                                            ray.EndPoint.TransformBy(new Translation3D(10000d * otherLine.Direction).Matrix);
                                                            minDistance = double.MaxValue;

                                                            Point3D stepIntersectionPoint = null;
                                                            foreach (var outlineCurve in linkedFace2D.Outline.Curves)
                                                            {
                                                                if (Segment3D.Intersection((Segment3D)outlineCurve, ray, out stepIntersectionPoint) == SegmentIntersectionType.UniquePoint)
                                                                {
                                                                    var distance = Point3D.Distance(stepIntersectionPoint, ray.StartPoint, 8);
                                                                    if (distance < minDistance)
                                                                    {
                                                                        minDistance = distance;
                                                                        offset = distance;
                                                                    }
                                                                }
                                                            }

                                                            otherLine.Translate(otherLine.Direction * offset);

                                                            mainInside = EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.StartPoint, 0d, true, 0.5)
                                                                && EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.EndPoint, 0d, true, 0.5);
                                                            otherInside = EyeshotHelper.IsInside(linkedFace2D, linkedNormal2D, otherLine.StartPoint, 0d, true, 0.5);

                                                            // This repeats the main-face push from above. On a
                                                            // tube that then fits, the main mark is also shifted
                                                            // along the global Z axis by the part's thickness:
                                                            // up when the face lies on the Bottom plane, down
                                                            // otherwise. markFaceId then moves to the matching
                                                            // face. Unlike the first pass, this step never sets
                                                            // isTubeCorner, and the other thickness has no C2
                                                            // rule.
                                                            if (!mainInside && curveContext.originalCurve.StartPoint != curve.StartPoint && curveContext.originalCurve.EndPoint != curve.EndPoint)
                                                            {
                                                                offset = 1d;
                                                                var mainRay = lineSegment.Clone() as Segment3D;
                                                                mainRay.EndPoint.TransformBy(new Translation3D(10000d * lineSegment.Direction).Matrix);
                                                                minDistance = double.MaxValue;

                                                                Point3D stepMainIntersectionPoint = null;
                                                                foreach (var outlineCurve in faceOriginal.Outline.Curves)
                                                                {
                                                                    if (Segment3D.Intersection((Segment3D)outlineCurve, mainRay, out stepMainIntersectionPoint) == SegmentIntersectionType.UniquePoint)
                                                                    {
                                                                        var distance = Point3D.Distance(stepMainIntersectionPoint, mainRay.StartPoint, 8);
                                                                        if (distance < minDistance)
                                                                        {
                                                                            minDistance = distance;
                                                                            offset = distance;
                                                                        }
                                                                    }
                                                                }

                                                                lineSegment.Translate(lineSegment.Direction * offset);

                                                                mainInside = EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.StartPoint, 0d, true, 0.5)
                                                                    && EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, lineSegment.EndPoint, 0d, true, 0.5);

                                                                if (Parts[partId].GetProfile().Type == SectionType.Tube && mainInside)
                                                                {
                                                                    var linkedFaceNormal = PartFaces[otherPartId][linkedContext.linkedFace].Normal;
                                                                    var otherThickness = Parts[otherPartId].GetProfile().Type == SectionType.Tube
                                                                        ? Parts[otherPartId].GetProfile().GetThickness()
                                                                        : Math.Max(Parts[otherPartId].GetProfile().GetFlangeThickness(false), Parts[otherPartId].GetProfile().GetWebThickness(false));

                                                                    for (int partFaceIndex = 0; partFaceIndex < PartFaces[partId].Count; partFaceIndex++)
                                                                    {
                                                                        var outlinePath = (Path3D)PartFaces[partId][partFaceIndex].Outline.Clone();
                                                                        outlinePath.TransformBy(transformationId);
                                                                        var outlineNormal = outlinePath.GetNormal();

                                                                        if (!Vector3D.AreCoincident(linkedFaceNormal, outlineNormal, 0.001))
                                                                            continue;

                                                                        var outlineMidPoint = (Point3D)PartFaces[partId][partFaceIndex].Outline.MidPoint.Clone();
                                                                        outlineMidPoint.TransformBy(transformationId.Matrix);

                                                                        if (outlineMidPoint.DistanceTo(PartFaces[otherPartId][linkedContext.linkedFace].GetPlane(true)) > otherThickness + 0.0001)
                                                                            continue;

                                                                        var partThickness = Parts[partId].GetProfile().GetThickness();
                                                                        lineSegment.Translate(Vector3D.AxisZ * (PartPlaneFlags[partId][faceId].Item1 == PartPlane.Bottom ? 1 : -1) * partThickness);

                                                                        for (int planeFaceIndex = 0; planeFaceIndex < PartFaces[partId].Count; planeFaceIndex++)
                                                                        {
                                                                            if (!PartPlaneFlags[partId].ContainsKey(planeFaceIndex))
                                                                            {
                                                                                var planeFace = PartFaces[partId][planeFaceIndex];

                                                                                if (CanScribe(out var partPlane, planeFace, Parts[partId].GetProfile(),
                                                                                    deformation != null && deformation.State == PartDeformationState.Curved, deformation))
                                                                                {
                                                                                    if (!PartPlaneFlags[partId].ContainsKey(planeFaceIndex))
                                                                                        PartPlaneFlags[partId].Add(planeFaceIndex, new Tuple<PartPlane, bool>(partPlane, true));
                                                                                }
                                                                            }
                                                                        }

                                                                        markFaceId = PartPlaneFlags[partId]
                                                                            .Where(faceContext.MatchesLinkedPlaneAlt)
                                                                            .Select(p => p.Key)
                                                                            .First();
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            // A tube corner counts as valid whenever the other
                                                            // mark's start lies in the linked face. Every other
                                                            // mark must pass both tests.
                                                            isMarkValid = (mainInside || isTubeCorner) && otherInside;

                                                            // Each valid tube end is stored at once with Item7
                                                            // false, so only the other part's half is written
                                                            // later. The loop then goes on to the second end.
                                                            if (isMarkValid && isTubeCorner && (isFirst || isLast))
                                                            {
                                                                otherContext.bradavanPositionMark.Add(new PositionMark(PartPlaneFlags[otherPartId][linkedContext.linkedFace].Item1, closestContext.closestFace.Item1, markFaceId,
                                                                    lineSegment, linkedContext.linkedFace, otherLine, false, new Tuple<bool, bool>(true, false)));
                                                            }

                                                            if (isTubeCorner && isFirst)
                                                                step++;
                                                        }
                                                    }
                                                    else if (canBeHorizontalDivision && points != null && points.Count > 0 && (fromMainPart || fromOtherPart))
                                                    {
                                                        // Each point, on whichever part supplied it, is
                                                        // projected onto this part's face plane and then
                                                        // onto the contact curve, and onto the linked curve
                                                        // for the other mark. The rotated marks are slid
                                                        // along the original curve direction by the signed
                                                        // distance to that projection. The distance is
                                                        // measured from the unrotated segment's midpoint for
                                                        // the main mark and from its start for the other
                                                        // mark. Example: a curve along X with midpoint x=50
                                                        // and a point projecting to x=62 slides the main
                                                        // mark by 12.
                                                        foreach (var point in points)
                                                        {
                                                            var pointOnMain = point.Item1.Clone() as Point3D;
                                                            var pointOnOther = point.Item1.Clone() as Point3D;

                                                            // Points from the other part are moved into this
                                                            // part's frame before projection; points from this
                                                            // part are already in it.
                                                            if (fromOtherPart)
                                                            {
                                                                pointOnMain.TransformBy(transform.Matrix);
                                                                pointOnMain = pointOnMain.ProjectTo(PartFaces[partId][faceId].GetPlane(true));
                                                            }
                                                            else if (fromMainPart)
                                                            {
                                                                pointOnMain = pointOnMain.ProjectTo(PartFaces[partId][faceId].GetPlane(true));
                                                            }

                                                            var projectedOnMain = pointOnMain.Clone() as Point3D;
                                                            projectedOnMain = projectedOnMain.ProjectTo(curveContext.originalCurve as Segment3D);
                                                            var projectedOnOther = pointOnOther.ProjectTo(linkedCurveCopy as Segment3D);

                                                            // For points from this part the other projection is
                                                            // rebuilt. The point is projected onto this face's
                                                            // plane, moved into the other part's frame and then
                                                            // projected onto the linked curve.
                                                            if (fromMainPart)
                                                            {
                                                                pointOnOther = point.Item1.Clone() as Point3D;
                                                                pointOnOther = pointOnOther.ProjectTo(PartFaces[partId][faceId].GetPlane(true));
                                                                pointOnOther.TransformBy(transformationId.Matrix);
                                                                projectedOnOther = pointOnOther.ProjectTo(linkedCurveCopy as Segment3D);
                                                            }

                                                            var mainMark = lineSegment.Clone() as Segment3D;
                                                            var otherMark = otherLine.Clone() as Segment3D;
                                                            mainMark.Translate(lineSegmentStart.Direction * Vector3D.Dot(lineSegmentStart.Direction, new Vector3D(projectedOnMain - lineSegmentStart.MidPoint)));
                                                            otherMark.Translate(otherLineStart.Direction * Vector3D.Dot(otherLineStart.Direction, new Vector3D(projectedOnOther - otherLineStart.StartPoint)));

                                                            mainInside = EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, mainMark.StartPoint, 0d, true, 0.5)
                                                                && EyeshotHelper.IsInside(faceOriginal, normal3DOriginalCurve, mainMark.EndPoint, 0d, true, 0.5);
                                                            otherInside = EyeshotHelper.IsInside(linkedFace2D, linkedNormal2D, otherMark.StartPoint, 0d, true, 0.5);
                                                            isMarkValid = mainInside && otherInside;

                                                            // Each point that fits gives one division mark,
                                                            // flagged by Rest.Item2. isMarkValid keeps the
                                                            // result of the last point only.
                                                            if (isMarkValid)
                                                            {
                                                                otherContext.bradavanPositionMark.Add(new PositionMark(PartPlaneFlags[otherPartId][linkedContext.linkedFace].Item1, closestContext.closestFace.Item1, markFaceId,
                                                                    mainMark, linkedContext.linkedFace, otherMark, true, new Tuple<bool, bool>(true, true)));
                                                            }
                                                        }
                                                    }

                                                    // Standard centred or stepped marks are stored here.
                                                    // When division placement applies, this is skipped
                                                    // because the division branch has already added its
                                                    // marks.
                                                    if (isMarkValid && !isTubeCorner)
                                                    {
                                                        if (canBeHorizontalDivision && (fromMainPart || fromOtherPart))
                                                            continue;

                                                        // The tuple holds, in order: the linked face's
                                                        // plane, the other part's contact face, this part's
                                                        // mark face, the main mark, the linked face and the
                                                        // other mark. These are followed by a flag to write
                                                        // the main mark and a final pair: write the other
                                                        // mark, and is a division mark.
                                                        otherContext.bradavanPositionMark.Add(new PositionMark(PartPlaneFlags[otherPartId][linkedContext.linkedFace].Item1, closestContext.closestFace.Item1, markFaceId,
                                                            lineSegment, linkedContext.linkedFace, otherLine, true, new Tuple<bool, bool>(true, false)));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Non-division candidates are chosen by the linked face's plane: Top
                            // first, then Left or Right, then Bottom. The first mark of the
                            // winning group is written. When no group has a member, nothing is
                            // written in this block, and selectedId is set to 0 without being read
                            // here.
                            if (otherContext.bradavanPositionMark != null && otherContext.bradavanPositionMark.Count > 0)
                            {
                                var selection = new MarkSelection();
                                selection.Context = otherContext;
                                var positionMarks = selection.Context.bradavanPositionMark;
                                var selectedMarks = new List<PositionMark>();
                                selection.selectedId = -1;
                                int secondId = -1;

                                if (positionMarks.Where(pm => pm.Item1 == PartPlane.Top && !pm.Rest.Item2).Count() > 0)
                                {
                                    selectedMarks = positionMarks.Where(pm => pm.Item1 == PartPlane.Top && !pm.Rest.Item2).ToList();
                                }
                                else if (positionMarks.Where(pm => (pm.Item1 == PartPlane.Left || pm.Item1 == PartPlane.Right) && !pm.Rest.Item2).Count() > 0)
                                {
                                    selectedMarks = positionMarks.Where(pm => (pm.Item1 == PartPlane.Left || pm.Item1 == PartPlane.Right) && !pm.Rest.Item2).ToList();
                                }
                                else if (positionMarks.Where(pm => pm.Item1 == PartPlane.Bottom && !pm.Rest.Item2).Count() > 0)
                                {
                                    selectedMarks = positionMarks.Where(pm => pm.Item1 == PartPlane.Bottom && !pm.Rest.Item2).ToList();
                                }
                                else
                                {
                                    selection.selectedId = 0;
                                }

                                if (selectedMarks.Count > 0)
                                {
                                    selection.selectedId = positionMarks.IndexOf(selectedMarks[0]);

                                    // A second mark is added when the winning group has more than
                                    // one entry and the selection predicate finds a match. First
                                    // on the alternate predicate throws if it finds none.
                                    if (selectedMarks.Count > 1 && positionMarks.Where(selection.MatchesSelectedPlane).Count() > 0)
                                        secondId = positionMarks.IndexOf(positionMarks.Where(selection.MatchesSelectedPlaneAlt).First());

                                    // Recording the pair in both directions is what makes the
                                    // check at the top of the pair loop skip the reverse visit.
                                    if (!partLinks.ContainsKey(partId))
                                        partLinks.Add(partId, new List<int>());
                                    if (!partLinks[partId].Contains(otherPartId))
                                        partLinks[partId].Add(otherPartId);
                                    if (!partLinks.ContainsKey(otherPartId))
                                        partLinks.Add(otherPartId, new List<int>());
                                    if (!partLinks[otherPartId].Contains(partId))
                                        partLinks[otherPartId].Add(partId);

                                    var selectedMark = positionMarks[selection.selectedId];

                                    // The main mark goes under this part, its mark face and the
                                    // other part, tagged with the other part's contact face. The
                                    // other mark goes under the other part, its linked face and
                                    // this part, tagged with this part's mark face. Missing
                                    // dictionary levels are created first. Tube corner marks carry
                                    // Item7 false, so only their other half is written.
                                    if (selectedMark.Item7)
                                    {
                                        if (!PartPaths.ContainsKey(partId))
                                            PartPaths.Add(partId, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());
                                        if (!PartPaths[partId].ContainsKey(selectedMark.Item3))
                                            PartPaths[partId].Add(selectedMark.Item3, new Dictionary<int, List<Tuple<int, Path3D>>>());
                                        if (!PartPaths[partId][selectedMark.Item3].ContainsKey(otherPartId))
                                            PartPaths[partId][selectedMark.Item3].Add(otherPartId, new List<Tuple<int, Path3D>>());

                                        PartPaths[partId][selectedMark.Item3][otherPartId].Add(new Tuple<int, Path3D>(selectedMark.Item2, selectedMark.Item4.ToPath()));
                                    }

                                    if (selectedMark.Rest.Item1)
                                    {
                                        if (!PartPaths.ContainsKey(otherPartId))
                                            PartPaths.Add(otherPartId, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());
                                        if (!PartPaths[otherPartId].ContainsKey(selectedMark.Item5))
                                            PartPaths[otherPartId].Add(selectedMark.Item5, new Dictionary<int, List<Tuple<int, Path3D>>>());
                                        if (!PartPaths[otherPartId][selectedMark.Item5].ContainsKey(partId))
                                            PartPaths[otherPartId][selectedMark.Item5].Add(partId, new List<Tuple<int, Path3D>>());

                                        PartPaths[otherPartId][selectedMark.Item5][partId].Add(new Tuple<int, Path3D>(selectedMark.Item3, selectedMark.Item6.ToPath()));
                                    }

                                    if (secondId > -1)
                                    {
                                        var secondMark = positionMarks[secondId];

                                        // The second mark is written under the flags read from
                                        // selectedMark, into the dictionary levels named by its
                                        // own face ids.
                                        if (selectedMark.Item7)
                                        {
                                            if (!PartPaths.ContainsKey(partId))
                                                PartPaths.Add(partId, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());
                                            if (!PartPaths[partId].ContainsKey(secondMark.Item3))
                                                PartPaths[partId].Add(secondMark.Item3, new Dictionary<int, List<Tuple<int, Path3D>>>());
                                            if (!PartPaths[partId][secondMark.Item3].ContainsKey(otherPartId))
                                                PartPaths[partId][secondMark.Item3].Add(otherPartId, new List<Tuple<int, Path3D>>());

                                            PartPaths[partId][secondMark.Item3][otherPartId].Add(new Tuple<int, Path3D>(secondMark.Item2, secondMark.Item4.ToPath()));
                                        }

                                        if (selectedMark.Rest.Item1)
                                        {
                                            if (!PartPaths.ContainsKey(otherPartId))
                                                PartPaths.Add(otherPartId, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());
                                            if (!PartPaths[otherPartId].ContainsKey(secondMark.Item5))
                                                PartPaths[otherPartId].Add(secondMark.Item5, new Dictionary<int, List<Tuple<int, Path3D>>>());
                                            if (!PartPaths[otherPartId][secondMark.Item5].ContainsKey(partId))
                                                PartPaths[otherPartId][secondMark.Item5].Add(partId, new List<Tuple<int, Path3D>>());

                                            PartPaths[otherPartId][secondMark.Item5][partId].Add(new Tuple<int, Path3D>(secondMark.Item3, secondMark.Item6.ToPath()));
                                        }
                                    }
                                }

                                // In Division mode every division candidate is written, not just
                                // one, and the pair is recorded in partLinks for each of them.
                                if (positioningMarkMode == PositioningMarkMode.Division)
                                {
                                    selectedMarks = positionMarks.Where(pm => pm.Rest.Item2).ToList();

                                    if (selectedMarks.Count > 0)
                                    {
                                        foreach (var divisionMark in selectedMarks)
                                        {
                                            selection.selectedId = positionMarks.IndexOf(divisionMark);

                                            if (!partLinks.ContainsKey(partId))
                                                partLinks.Add(partId, new List<int>());
                                            if (!partLinks[partId].Contains(otherPartId))
                                                partLinks[partId].Add(otherPartId);
                                            if (!partLinks.ContainsKey(otherPartId))
                                                partLinks.Add(otherPartId, new List<int>());
                                            if (!partLinks[otherPartId].Contains(partId))
                                                partLinks[otherPartId].Add(partId);

                                            var selectedMark = positionMarks[selection.selectedId];

                                            if (selectedMark.Item7)
                                            {
                                                if (!PartPaths.ContainsKey(partId))
                                                    PartPaths.Add(partId, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());
                                                if (!PartPaths[partId].ContainsKey(selectedMark.Item3))
                                                    PartPaths[partId].Add(selectedMark.Item3, new Dictionary<int, List<Tuple<int, Path3D>>>());
                                                if (!PartPaths[partId][selectedMark.Item3].ContainsKey(otherPartId))
                                                    PartPaths[partId][selectedMark.Item3].Add(otherPartId, new List<Tuple<int, Path3D>>());

                                                // A division mark is dropped when the list already
                                                // holds a path with the same number of curves that
                                                // matches it in either of two ways. One is the same
                                                // start, end and midpoint; the other is a start
                                                // equal to the new end with the same midpoint. The
                                                // non-division marks above are added without this
                                                // check.
                                                bool isNewMark = true;

                                                if (PartPaths[partId][selectedMark.Item3][otherPartId].Count > 0)
                                                {
                                                    foreach (var existing in PartPaths[partId][selectedMark.Item3][otherPartId])
                                                    {
                                                        if (!(existing.Item2?.Curves?.Count > 0))
                                                            continue;

                                                        var markPath = selectedMark.Item4.ToPath();

                                                        if (existing.Item2.Curves.Count != markPath?.Curves?.Count)
                                                            continue;

                                                        if ((existing.Item2.StartPoint == markPath.StartPoint && existing.Item2.EndPoint == markPath.EndPoint && existing.Item2.MidPoint == markPath.MidPoint)
                                                            || (existing.Item2.StartPoint == markPath.EndPoint && existing.Item2.MidPoint == markPath.MidPoint))
                                                            isNewMark = false;
                                                    }
                                                }

                                                if (isNewMark)
                                                    PartPaths[partId][selectedMark.Item3][otherPartId].Add(new Tuple<int, Path3D>(selectedMark.Item2, selectedMark.Item4.ToPath()));
                                            }

                                            if (selectedMark.Rest.Item1)
                                            {
                                                if (!PartPaths.ContainsKey(otherPartId))
                                                    PartPaths.Add(otherPartId, new Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>());
                                                if (!PartPaths[otherPartId].ContainsKey(selectedMark.Item5))
                                                    PartPaths[otherPartId].Add(selectedMark.Item5, new Dictionary<int, List<Tuple<int, Path3D>>>());
                                                if (!PartPaths[otherPartId][selectedMark.Item5].ContainsKey(partId))
                                                    PartPaths[otherPartId][selectedMark.Item5].Add(partId, new List<Tuple<int, Path3D>>());

                                                // The same duplicate check is applied to the other
                                                // part's copy of each division mark before it is
                                                // added.
                                                bool isNewOtherMark = true;

                                                if (PartPaths[otherPartId][selectedMark.Item5][partId].Count > 0)
                                                {
                                                    foreach (var existing in PartPaths[otherPartId][selectedMark.Item5][partId])
                                                    {
                                                        if (!(existing.Item2?.Curves?.Count > 0))
                                                            continue;

                                                        var markPath = selectedMark.Item6.ToPath();

                                                        if (existing.Item2.Curves.Count != markPath?.Curves?.Count)
                                                            continue;

                                                        if ((existing.Item2.StartPoint == markPath.StartPoint && existing.Item2.EndPoint == markPath.EndPoint && existing.Item2.MidPoint == markPath.MidPoint)
                                                            || (existing.Item2.StartPoint == markPath.EndPoint && existing.Item2.MidPoint == markPath.MidPoint))
                                                            isNewOtherMark = false;
                                                    }
                                                }

                                                if (isNewOtherMark)
                                                    PartPaths[otherPartId][selectedMark.Item5][partId].Add(new Tuple<int, Path3D>(selectedMark.Item3, selectedMark.Item6.ToPath()));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex) when (!(ex is OperationCanceledException))
                        {
                            // Any other failure for one part pair is logged and the loop goes on to the
                            // next pair. Marks already written to PartPaths for that pair stay in
                            // place.
                            OnLog(ex, $"Exception on process: {Name}");
                        }
                    }
                }
            }
        }
    }
}
