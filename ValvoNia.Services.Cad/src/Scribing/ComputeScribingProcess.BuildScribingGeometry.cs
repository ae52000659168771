/*
 * Builds the per-solid caches used for scribing from the solids listed in partGraphics. Each
 * accepted solid's faces go into PartFaces, and FaceGroups gets a list of null slots of the same
 * length. When IsEnabled2 is set, each curve of each face loop is compared with the loops of the
 * solid's other faces, and every first match is stored as an index tuple in itemIndexes. Under
 * IsEnabled2 and FromPart positioning-mark mode, each reference point of the part's holes is also
 * stored in pointNormals, with a vector derived from the reversed plane normal, the slope angle
 * and either the hole depth or the profile thickness. The method only writes these instance
 * fields, so code that reads them must run after it returns.
 */
namespace ValvoNia.Services.Cad.Scribing;

using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Scribing;
using Jalvavel.Graphics;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs,
    ComputeScribingProcess.ScribingResult> {
    /// <summary>
    /// Runs in three stages per solid: collect faces, match shared edges, then build hole
    /// point/vector pairs. The edge and hole stages both sit inside the IsEnabled2 branch, so when
    /// IsEnabled2 is false only PartFaces and FaceGroups are filled.
    /// </summary>
    private void BuildScribingGeometry()
    {
        // Every input collection must be non-null and, where it is a collection, non-empty.
        // Otherwise nothing runs and the dictionaries are not reset, so they keep whatever a
        // previous call left in them. PartMatrices, assembly and previewObject are only checked
        // here.
        if (assembly != null && previewObject != null && partGraphics != null && partGraphics.Count > 0 &&
            solids != null && solids.Count > 0 && PartMatrices != null && PartMatrices.Count > 0) 
        {
            // Initialisation
                    PartFaces = new Dictionary<int, List<Face3D>>();

                    // The three dictionaries are replaced rather than cleared on each run that
                    // passes the guard, so results from an earlier call are dropped, not merged.
                    // All of them are keyed by the solid id taken from partGraphics.
                    FaceGroups = new Dictionary<int, List<List<Face3D>>>();
                    // Holds one tuple per matched curve, indexing into PartFaces[idSolid]. It
                    // stays empty for every solid when IsEnabled2 is false.
                    itemIndexes = new Dictionary<int, List<Tuple<int, int, int, int>>>();
                    // Holds, per solid, each hole reference point with its computed vector and a
                    // flag that is true when hole depth, rather than profile thickness, set the
                    // vector's length.
                    pointNormals = new Dictionary<int, List<Tuple<Point3D, Vector3D, bool>>>();

                    // Iteration is driven by partGraphics keys. A key without an entry in solids
                    // is skipped silently, and so is a solid whose face list is null or empty.
                    foreach (var idSolid in partGraphics.Keys)
                    {
                        // Cancellation is polled only once per solid, so a solid with many faces
                        // runs to the end of its edge matching before a request takes effect. The
                        // exception leaves the dictionaries holding the solids finished so far.
                        if (Cancel)
                        {
                            throw new OperationCanceledException();
                        }
                        
                        // When excludedPartIds is non-null, only ids contained in it are processed
                        // and all others are skipped. When it is null, every id is processed.
                        if (excludedPartIds != null)
                        {
                            if (!excludedPartIds.Contains(idSolid))
                            {
                                continue;
                            }
                        }
                        Solid? solid = null;
                        if (solids.ContainsKey(idSolid))
                        {
                            solid = solids[idSolid];
                        }

                        if (solid != null)
                        {
                            // The face list comes from the Eyeshot solid. The indexes of this list
                            // become the face indexes used by every tuple in itemIndexes.
                            var listFaces = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(solid);
                            if (listFaces != null && listFaces.Count > 0)
                            {
                                // Both entries are created only if absent. The dictionaries were
                                // just recreated and the keys come from a dictionary, so in
                                // practice each solid gets fresh lists here.
                                if (!PartFaces.ContainsKey(idSolid))
                                {
                                    PartFaces.Add(idSolid, new List<Face3D> { });
                                }
                                if (!FaceGroups.ContainsKey(idSolid))
                                {
                                    FaceGroups.Add(idSolid, new List<List<Face3D>> { });
                                }

                                // This is always true after the Add above. It keeps the fill loop
                                // tied to an existing key.
                                if (PartFaces.ContainsKey(idSolid))
                                {

                                    foreach (var face in listFaces)
                                    {
                                        PartFaces[idSolid].Add(face);
                                        // The null placeholder keeps FaceGroups[idSolid] the same
                                        // length as PartFaces[idSolid], so index k refers to the
                                        // same face in both lists. For example, a solid with 6
                                        // faces gets 6 faces and 6 null slots.
                                        FaceGroups[idSolid].Add(null!);
                                    }
                                }

                                // Get intersections
                                if (IsEnabled2)
                                {
                                    if (!itemIndexes.ContainsKey(idSolid))
                                    {
                                        itemIndexes.Add(idSolid, new List<Tuple<int, int, int, int>> { });
                                    }

                                    // Edge matching compares every curve with every curve of every
                                    // other face, so the cost grows with the square of the total
                                    // curve count. For a solid with F faces of E curves each, it
                                    // is about (F·E)² comparisons when nothing matches.
                                    for (int iOutline = 0; iOutline < PartFaces[idSolid].Count; iOutline++)
                                    {
                                        var currentFace = PartFaces[idSolid][iOutline];

                                        // Only the outline is scanned in this block. Curves of the
                                        // current face's inlines are handled in the block further
                                        // down.
                                        if (currentFace.Outline.Curves != null &&
                                            currentFace.Outline.Curves.Count > 0)
                                        {
                                            for (int i = 0; i < currentFace.Outline.Curves.Count; i++)
                                            {
                                                var found = false;
                                                // Each curve is reduced to a straight segment
                                                // between its end points. Two different curves, such
                                                // as an arc and a line with the same ends, therefore
                                                // count as a match.
                                                var curve1 = new Segment3D(
                                                    currentFace.Outline.Curves[i].StartPoint,
                                                    currentFace.Outline.Curves[i].EndPoint);

                                                // The search over other faces stops at the first
                                                // match because the loop condition tests found. Each
                                                // curve of the current face yields at most one
                                                // tuple, even if more faces share those end points.
                                                for (int iOther = 0;
                                                     iOther < PartFaces[idSolid].Count && !found;
                                                     iOther++)
                                                {
                                                    // Skipping the current face's own index keeps a
                                                    // curve from matching itself, or any other loop of
                                                    // the same face.
                                                    if (iOther == iOutline)
                                                    {
                                                        continue;
                                                    }

                                                    var otherFace = PartFaces[idSolid][iOther];

                                                    if (otherFace.Outline.Curves != null &&
                                                        otherFace.Outline.Curves.Count > 0)
                                                    {
                                                        for (int j = 0; j < otherFace.Outline.Curves.Count && !found; j++)
                                                        {
                                                            var curve2 = new Segment3D(
                                                                otherFace.Outline.Curves[j].StartPoint,
                                                                otherFace.Outline.Curves[j].EndPoint);

                                                            // Segments match when their end points are equal in
                                                            // the same order or in reverse order, using the ==
                                                            // operator of Point3D. Matching in either direction
                                                            // matters because adjacent faces usually run a
                                                            // shared edge in opposite directions.
                                                            if (curve1.StartPoint == curve2.StartPoint &&
                                                                curve1.EndPoint == curve2.EndPoint
                                                                || curve1.StartPoint == curve2.EndPoint &&
                                                                curve1.EndPoint == curve2.StartPoint)
                                                            {
                                                                // Each tuple holds the face index, the curve index
                                                                // in that face's outline or inline, the other face index, and
                                                                // the curve index in the loop of the other face
                                                                // where the match was found. That loop is either its
                                                                // outline or one of its inlines. Both face indexes
                                                                // refer to PartFaces[idSolid].
                                                                itemIndexes[idSolid].Add(
                                                                    new Tuple<int, int, int, int>(
                                                                        iOutline,
                                                                        i, iOther, j));
                                                                // Setting found ends both the j loop and the iOther
                                                                // loop through their conditions, and it also keeps
                                                                // the inline search below from running for this
                                                                // curve.
                                                                found = true;
                                                            }
                                                        }
                                                    }

                                                    // Inlines of the other face are searched only when
                                                    // its outline gave no match. A curve shared with a
                                                    // hole boundary is found here.
                                                    if (otherFace.Inlines != null &&
                                                        otherFace.Inlines.Count > 0 && !found)
                                                    {
                                                        // Only the curve index j within the matching inline
                                                        // is stored, not iInline. The tuple's last value
                                                        // alone does not tell which loop of the other face
                                                        // matched.
                                                        for (int iInline = 0;
                                                             iInline < otherFace.Inlines.Count && !found;
                                                             iInline++)
                                                        {
                                                            if (otherFace.Inlines[iInline].Curves != null &&
                                                                otherFace.Inlines[iInline].Curves.Count > 0)
                                                            {
                                                                for (int j = 0;
                                                                     j < otherFace.Inlines[iInline].Curves.Count && !found;
                                                                     j++)
                                                                {
                                                                    var curve2 = new Segment3D(
                                                                        otherFace.Inlines[iInline].Curves[j].StartPoint,
                                                                        otherFace.Inlines[iInline].Curves[j].EndPoint);

                                                                    if (curve1.StartPoint == curve2.StartPoint &&
                                                                        curve1.EndPoint == curve2.EndPoint
                                                                        || curve1.StartPoint == curve2.EndPoint &&
                                                                        curve1.EndPoint == curve2.StartPoint)
                                                                    {
                                                                        // A worked case: if face 2's outline curve 1 equals
                                                                        // curve 3 of an inline of face 5, this adds (2, 1,
                                                                        // 5, 3). Matching from face 5's side later adds a
                                                                        // tuple starting with 5 for the same edge, so each
                                                                        // shared edge is normally recorded once from each
                                                                        // face.
                                                                        itemIndexes[idSolid].Add(
                                                                            new Tuple<int, int, int, int>(
                                                                                iOutline,
                                                                                i, iOther, j));
                                                                        found = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The same matching is done for the curves of each inline
                                        // of the current face. Their tuples hold the curve index
                                        // within that inline.
                                        if (currentFace.Inlines != null &&
                                            currentFace.Inlines.Count > 0)
                                        {
                                            // Inline curves follow the same search as outline
                                            // curves. Their tuples begin with the face index and
                                            // the curve index within the inline, with no value for
                                            // which inline it was.
                                            for (int iCurInline = 0; iCurInline < currentFace.Inlines.Count; iCurInline++)
                                            {
                                            if (currentFace.Inlines[iCurInline].Curves != null &&
                                                currentFace.Inlines[iCurInline].Curves.Count > 0)
                                            {
                                                // The found flag is reset for each inline curve, so
                                                // each one can add at most one tuple of its own.
                                                for (int i = 0; i < currentFace.Inlines[iCurInline].Curves.Count; i++)
                                                {
                                                    var found = false;
                                                    var curve1 = new Segment3D(
                                                        currentFace.Inlines[iCurInline].Curves[i].StartPoint,
                                                        currentFace.Inlines[iCurInline].Curves[i].EndPoint);

                                                    // Other faces are scanned in index order, and the
                                                    // first face whose outline or inline has a matching
                                                    // segment wins.
                                                    for (int iOther = 0;
                                                         iOther < PartFaces[idSolid].Count && !found;
                                                         iOther++)
                                                    {
                                                        // The skip compares against iOutline, which here is
                                                        // the current face's index, so inline curves are
                                                        // never matched against the same face's outline or
                                                        // other inlines.
                                                        if (iOther == iOutline)
                                                        {
                                                            continue;
                                                        }

                                                        var otherFace = PartFaces[idSolid][iOther];

                                                        if (otherFace.Outline.Curves != null &&
                                                            otherFace.Outline.Curves.Count > 0)
                                                        {
                                                            for (int j = 0; j < otherFace.Outline.Curves.Count && !found; j++)
                                                            {
                                                                var curve2 = new Segment3D(
                                                                    otherFace.Outline.Curves[j].StartPoint,
                                                                    otherFace.Outline.Curves[j].EndPoint);

                                                                if (curve1.StartPoint == curve2.StartPoint &&
                                                                    curve1.EndPoint == curve2.EndPoint
                                                                    || curve1.StartPoint == curve2.EndPoint &&
                                                                    curve1.EndPoint == curve2.StartPoint)
                                                                {
                                                                    itemIndexes[idSolid].Add(
                                                                        new Tuple<int, int, int, int>(
                                                                            iOutline,
                                                                            i, iOther, j));
                                                                    found = true;
                                                                }
                                                            }
                                                        }

                                                        // As in the outline case, another face's inlines are
                                                        // searched only when its outline held no match for
                                                        // this curve.
                                                        if (otherFace.Inlines != null &&
                                                            otherFace.Inlines.Count > 0 && !found)
                                                        {
                                                            for (int iInline = 0;
                                                                 iInline < otherFace.Inlines.Count && !found;
                                                                 iInline++)
                                                            {
                                                                if (otherFace.Inlines[iInline].Curves != null &&
                                                                    otherFace.Inlines[iInline].Curves.Count > 0)
                                                                {
                                                                    for (int j = 0;
                                                                         j < otherFace.Inlines[iInline].Curves.Count && !found;
                                                                         j++)
                                                                    {
                                                                        var curve2 = new Segment3D(
                                                                            otherFace.Inlines[iInline].Curves[j].StartPoint,
                                                                            otherFace.Inlines[iInline].Curves[j].EndPoint);

                                                                        if (curve1.StartPoint == curve2.StartPoint &&
                                                                            curve1.EndPoint == curve2.EndPoint
                                                                            || curve1.StartPoint == curve2.EndPoint &&
                                                                            curve1.EndPoint == curve2.StartPoint)
                                                                        {
                                                                            itemIndexes[idSolid].Add(
                                                                                new Tuple<int, int, int, int>(
                                                                                    iOutline,
                                                                                    i, iOther, j));
                                                                            found = true;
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

                                        // This runs once per solid, after all its faces have been
                                        // matched. Because it sits inside the IsEnabled2 branch,
                                        // no hole vectors are built when IsEnabled2 is false.
                                        if (positioningMarkMode == PositioningMarkMode.FromPart)
                                        {
                                            if (!pointNormals.ContainsKey(idSolid))
                                            {
                                                pointNormals.Add(idSolid,
                                                    new List<Tuple<Point3D, Vector3D, bool>> { });
                                            }

                                            // A solid with no entry in Parts keeps an empty
                                            // pointNormals list, because the list is created
                                            // before this check.
                                            if (Parts.ContainsKey(idSolid))
                                            {
                                                var part = Parts[idSolid];
                                                // Holes come from the part's toolings. A null or
                                                // empty list leaves the solid's entry empty.
                                                var listHoles = part.GetToolings().Holes;
                                                if (listHoles != null && listHoles.Count > 0)
                                                {
                                                    if (part.GetProfile() != null)
                                                    {
                                                        // Thickness is later read from this profile, so
                                                        // parts whose profile has section type None produce
                                                        // no hole vectors.
                                                        if (part.GetProfile()!.Type != SectionType.None)
                                                        {
                                                            foreach (var hole in listHoles)
                                                            {
                                                                // Holes with geometry None are skipped, as are holes
                                                                // without reference points.
                                                                if (hole.Geometry != PartHoleGeometry.None)
                                                                {
                                                                    if (hole.RefPoints != null &&
                                                                        hole.RefPoints.NbPoints > 0)
                                                                    {
                                                                        // An undefined plane gives no normal to build the
                                                                        // vector from, so such holes are skipped.
                                                                        if (hole.RefPoints.Plane ==
                                                                            PartPlane.Undefined)
                                                                        {
                                                                            continue;
                                                                        }

                                                                        // Path holes are skipped, so the radius switch below
                                                                        // never sees that geometry.
                                                                        if (hole.Geometry == PartHoleGeometry.Path)
                                                                        {
                                                                            continue;
                                                                        }

                                                                        // PointList is a two-dimensional array, and every
                                                                        // [i, j] entry gets its own tuple. For example, a
                                                                        // 2×3 grid adds 6 tuples for that hole.
                                                                        for (int i = 0;
                                                                             i <= hole.RefPoints.PointList.GetLength(0) -
                                                                             1;
                                                                             i++)
                                                                        {
                                                                            for (int j = 0;
                                                                                 j <=
                                                                                 hole.RefPoints.PointList.GetLength(1) - 1;
                                                                                 j++)
                                                                            {
                                                                                var item = hole.RefPoints.PointList[i, j];
                                                                                // The normal depends only on the hole's plane, so
                                                                                // every point of the same hole starts from the same
                                                                                // direction.
                                                                                var vector =
                                                                                    Cam3DHelper.GetNormal(hole.RefPoints
                                                                                        .Plane);
                                                                                // The length is multiplied by -1, flipping the
                                                                                // vector against the plane normal. The two clones
                                                                                // below copy this already flipped vector.
                                                                                vector.Length *= -1;
                                                                                // vectorAxeY is rotated together with vector when
                                                                                // the hole is sloped, and vectorDx stays unrotated.
                                                                                // The angle between them is used later to correct
                                                                                // the thickness.
                                                                                var vectorAxeY =
                                                                                    (Vector3D)vector.Clone();
                                                                                var vectorDx = (Vector3D)vector.Clone();

                                                                                // A nonzero slope tilts the vector about an axis
                                                                                // perpendicular to both the vector and a reference X
                                                                                // direction. SlopedAngleStart first turns that X
                                                                                // direction about the plane normal.
                                                                                if (hole.SlopedAngle != 0)
                                                                                {
                                                                                    var vectorX = Vector3D.AxisX;
                                                                                    if (hole.SlopedAngleStart != 0)
                                                                                    {
                                                                                        vectorX.TransformBy(
                                                                                            new Rotation3D(
                                                                                                Cam3DHelper.GetNormal(
                                                                                                    hole.RefPoints.Plane),
                                                                                                Utility.DegreesToRadians(
                                                                                                    hole
                                                                                                        .SlopedAngleStart))
                                                                                                .Matrix);
                                                                                    }

                                                                                    // The rotation axis is the cross product of the
                                                                                    // reference X direction and the flipped normal, so
                                                                                    // the tilt happens in the plane containing both.
                                                                                    var vectorDirRotation =
                                                                                        Vector3D.Cross(vectorX, vector);

                                                                                    vector.TransformBy(new Rotation3D(
                                                                                            vectorDirRotation,
                                                                                            Utility.DegreesToRadians(
                                                                                                hole.SlopedAngle))
                                                                                        .Matrix);
                                                                                    // Applying the same rotation to vectorAxeY keeps a
                                                                                    // tilted copy whose length is not changed by the
                                                                                    // depth or thickness scaling.
                                                                                    vectorAxeY.TransformBy(new Rotation3D(
                                                                                            vectorDirRotation,
                                                                                            Utility.DegreesToRadians(
                                                                                                hole.SlopedAngle))
                                                                                        .Matrix);
                                                                                }

                                                                                // The flag records which rule set the length: true
                                                                                // for the hole's own depth, false for the profile
                                                                                // thickness. It is stored as the tuple's third
                                                                                // value.
                                                                                var adjusted = false;
                                                                                // The absolute value is used, so a negative depth
                                                                                // gives the same length as a positive one. A depth
                                                                                // of 0 falls through to the thickness path.
                                                                                if (Math.Abs(hole.Depth) > 0)
                                                                                {
                                                                                    vector.Length *=
                                                                                        Math.Abs(hole.Depth);
                                                                                    adjusted = true;
                                                                                }

                                                                                if (!adjusted)
                                                                                {
                                                                                    double radius = 0;
                                                                                    // The radius passed to the thickness query depends
                                                                                    // on the hole shape. Rail shapes and unlisted shapes
                                                                                    // use 0.
                                                                                    switch (hole.Geometry)
                                                                                    {
                                                                                        // For example, a round hole of diameter 8 gives
                                                                                        // radius 4.
                                                                                        case PartHoleGeometry.Round:
                                                                                            radius = hole.Diameter / 2;
                                                                                            break;
                                                                                        case PartHoleGeometry.Hexagon
                                                                                        or PartHoleGeometry.Square:
                                                                                            double cos = Math.Cos(
                                                                                                Utility.DegreesToRadians(
                                                                                                    hole.Angle));
                                                                                            double sin = Math.Sin(
                                                                                                Utility.DegreesToRadians(
                                                                                                    hole.Angle));
                                                                                            // This mixes the length and width extents by the
                                                                                            // hole angle. With Diameter 10, Length 4, Width 2
                                                                                            // and Angle 0 it gives (10+2)/2·1 = 6. With Angle 90
                                                                                            // it gives (10+4)/2·1 = 7.
                                                                                            radius = (hole.Diameter +
                                                                                                         hole.Length) / 2 *
                                                                                                     sin +
                                                                                                     (hole.Diameter +
                                                                                                         hole.Width) / 2 *
                                                                                                     cos;
                                                                                            break;
                                                                                        case PartHoleGeometry.StartRail
                                                                                            or PartHoleGeometry.EndRail
                                                                                            or PartHoleGeometry.MiddleRail
                                                                                            or PartHoleGeometry.CloseRail:
                                                                                            radius = 0;
                                                                                            break;
                                                                                        default:
                                                                                            radius = 0;
                                                                                            break;
                                                                                    }

                                                                                    // Thickness is read at this reference point, in this
                                                                                    // plane, with the shape radius from above. It is
                                                                                    // evaluated separately for each point.
                                                                                    var thickness =
                                                                                        part.GetProfile().GetThickness(
                                                                                            item, radius,
                                                                                            hole.RefPoints.Plane, true);
                                                                                    // The vector is scaled by the thickness, including
                                                                                    // its tilt, so a sloped vector's component along the
                                                                                    // normal is still shorter than the thickness at this
                                                                                    // point.
                                                                                    vector *= thickness;

                                                                                    // For sloped holes the scaled vector is lengthened
                                                                                    // by 1/cos of the tilt, so its projection onto the
                                                                                    // original direction covers the full thickness. This
                                                                                    // happens only on the thickness path, not when depth
                                                                                    // was used.
                                                                                    if (hole.SlopedAngle != 0)
                                                                                    {
                                                                                        var vectorX = Vector3D.AxisX;
                                                                                        if (hole.SlopedAngleStart != 0)
                                                                                        {
                                                                                            vectorX.TransformBy(
                                                                                                new Rotation3D(
                                                                                                    Cam3DHelper.GetNormal(
                                                                                                        hole.RefPoints
                                                                                                            .Plane),
                                                                                                    Utility.DegreesToRadians(
                                                                                                        hole
                                                                                                            .SlopedAngleStart))
                                                                                                    .Matrix);
                                                                                        }

                                                                                        // The axis is rebuilt from the unrotated vectorDx,
                                                                                        // with the same SlopedAngleStart turn as before, so
                                                                                        // it matches the axis used for the tilt.
                                                                                        var vectorDirRotation =
                                                                                            Vector3D.Cross(vectorX,
                                                                                                vectorDx);

                                                                                        // This measures the angle between the unrotated and
                                                                                        // the tilted copies about that axis, which recovers
                                                                                        // the slope rotation in radians.
                                                                                        var rad = Vector3D.AngleBetween(
                                                                                            vectorDx, vectorAxeY,
                                                                                            vectorDirRotation);
                                                                                        // Angles near 0 need no correction, and angles near
                                                                                        // ±90° would make the cosine nearly 0 and the
                                                                                        // division blow up, so both are left unchanged. For
                                                                                        // example, thickness 10 at a 30° slope becomes 10 /
                                                                                        // cos 30° ≈ 11.55.
                                                                                        if (Math.Abs(rad) > 0.000001 &&
                                                                                            Math.Abs(Math.Abs(rad) -
                                                                                                     Math.PI / 2) >
                                                                                            0.000001)
                                                                                        {
                                                                                            vector /= Math.Cos(rad);
                                                                                        }
                                                                                    }
                                                                                }

                                                                                // Each entry pairs the untransformed reference point
                                                                                // with its vector and the depth flag, in the same
                                                                                // order as the holes and their PointList grid.
                                                                                pointNormals[idSolid].Add(
                                                                                    new Tuple<Point3D, Vector3D, bool>(
                                                                                        item,
                                                                                        vector, adjusted));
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
        }
    }
}
