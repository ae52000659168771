/*
 * Finds, for each face of each selected part, the edges and inner lines of neighbouring parts that
 * lie against that face, and stores them as connected curve chains in curveSets. Parts are
 * filtered by weld links, main or secondary role and an id set, then each face's outline and mesh
 * are moved into assembly space with PartMatrices and its box is grown by maximumDistance. Every
 * other part is tested first by its whole transformed solid box and then face by face, and only
 * other-part curves with both ends within maximumDistance of the face's plane are kept. Kept
 * curves are moved back into the first part's local frame and grouped into chains before being
 * saved under the part id and face index, tagged with the other part id and face index. The method
 * reads fields set elsewhere in the class, checks Cancel at every loop level, and replaces
 * curveSets only when all of its inputs are present.
 */
namespace ValvoNia.Services.Cad.Scribing
{
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Array;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics;
    using Jalvavel.Graphics;
    using Jalvavel.Processes;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// <para>ComputeScribingProcess class</para>
    /// </summary>
    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        /// <summary>
        /// <para>ComputeScribedCurves</para>
        /// </summary>
        private void ComputeScribedCurves()
        {
            // Declared once for the whole method and overwritten for each face at the box step
            // below, so every inner comparison uses the grown box of the face currently being
            // processed. The grown values are also the ones the outline pass and the inline pass
            // compare against for that face.
            devDept.Geometry.Point3D boundingBoxMin = null, boundingBoxMax = null;

            // Guard chain: the method does any work only when assembly, previewObject and
            // non-empty partGraphics, PartMatrices, solids and PartFaces are all present. If any
            // of them is missing, the method returns without touching curveSets, so callers keep
            // whatever result a previous run left there.
            if (assembly != null)
            {
                if (previewObject != null)
                {
                    if (partGraphics != null && partGraphics.Count > 0)
                    {
                        if (PartMatrices != null && PartMatrices.Count > 0)
                        {
                            if (solids != null && solids.Count > 0)
                            {
                                if (PartFaces != null && PartFaces.Count > 0)
                                {
                                    // Result shape: part item id maps to face index, which maps to
                                    // a list of (other part item id, other face index, curve
                                    // chain). Each chain holds curves expressed in the local frame
                                    // of the part that owns the key, not in assembly space.
                                    this.curveSets = new Dictionary<int, Dictionary<int, List<Tuple<int, int, List<ICurve3D>>>>>();
                                    // The weld filter is on only when the run has no curve data
                                    // and noWeldingCheck is false. With curve data present, or
                                    // with the check turned off, every part pair that passes the
                                    // other filters is compared.
                                    bool checkWeldings = false;
                                    // The weld list is read once here and then reused by both the
                                    // part-level filter and the pair-level filter below.
                                    var weldings = assembly.GetToolings().Welds;
                                    if (!HasCurveData)
                                    {
                                        if (!noWeldingCheck)
                                        {
                                            checkWeldings = true;
                                        }
                                    }
                                    // The outer loop runs over PartFaces keys, so a part with no
                                    // face entry is never the owner of a stored chain. The partner
                                    // loop further down runs over solids keys instead.
                                    foreach (int partItemId in PartFaces.Keys)
                                    {
                                        // Cancel is polled here and at each deeper loop level. It
                                        // stops the run with OperationCanceledException, and
                                        // curveSets may already hold the chains found before the
                                        // stop.
                                        if (Cancel)
                                        {
                                            throw new OperationCanceledException();
                                        }
                                        if (checkWeldings)
                                        {
                                            if (weldings == null)
                                            {
                                                continue;
                                            }
                                            // Part-level weld filter: the part must appear as
                                            // either the main or the secondary part of at least
                                            // one weld. This is looser than the pair test further
                                            // down, which then demands a weld that joins this part
                                            // to the specific partner being compared.
                                            if (weldings.Where(wel => wel.MainPartItemId == partItemId || wel.SecondaryPartItemId == partItemId).ToList().Count == 0)
                                            {
                                                continue;
                                            }
                                        }
                                        bool isMainPart = false;
                                        // A part counts as main only when assembly.MainPartId is
                                        // -1 or higher and the part's Parts entry exists, is
                                        // non-null and carries that id. If MainPartId is below -1,
                                        // or the part has no Parts entry, the part is treated as
                                        // secondary.
                                        if (assembly.MainPartId > -1)
                                        {
                                            if (Parts.ContainsKey(partItemId))
                                            {
                                                if (Parts[partItemId] != null)
                                                {
                                                    if (Parts[partItemId].Id == assembly.MainPartId)
                                                    {
                                                        isMainPart = true;
                                                    }
                                                }
                                            }
                                        }
                                        // Secondary parts are owners of chains only when
                                        // addScribingOnSecondaries is set. Without that flag, only
                                        // the main part can receive curves, although secondaries
                                        // still act as partners in the inner loop.
                                        if (!isMainPart)
                                        {
                                            if (!addScribingOnSecondaries)
                                            {
                                                continue;
                                            }
                                        }
                                        // When excludedPartIds is non-null, a part is processed
                                        // only if its id is contained in that set. All other ids
                                        // are skipped, so an empty set stops every part, and a
                                        // null set applies no filter at all.
                                        if (excludedPartIds != null)
                                        {
                                            if (!excludedPartIds.Contains(partItemId))
                                            {
                                                continue;
                                            }
                                        }
                                        // The part also needs a non-empty face list and a non-null
                                        // matrix. Without a matrix, none of its faces can be moved
                                        // into assembly space, so the whole part is skipped.
                                        if (PartFaces.ContainsKey(partItemId))
                                        {
                                            if (PartFaces[partItemId] != null)
                                            {
                                                if (PartFaces[partItemId].Count > 0)
                                                {
                                                    if (PartMatrices.ContainsKey(partItemId))
                                                    {
                                                        if (PartMatrices[partItemId] != null)
                                                        {
                                                            // The face index used as the inner key of curveSets
                                                            // is the position of the face in
                                                            // PartFaces[partItemId]. Reordering that list
                                                            // changes which face a stored chain is attached to.
                                                            for (int face = 0; face < PartFaces[partItemId].Count; face++)
                                                            {
                                                                Face3D outLineFace = PartFaces[partItemId][face];
                                                                // Faces without an outline are skipped entirely. No
                                                                // plane can be taken from them, so they yield
                                                                // neither outline chains nor inline chains.
                                                                if (outLineFace.Outline == null)
                                                                {
                                                                    continue;
                                                                }
                                                                // Both the outline and the mesh come out in the
                                                                // part's local frame and are moved into assembly
                                                                // space just below. The outline is later used for
                                                                // the plane, and the mesh is used for the box.
                                                                devDept.Eyeshot.Entities.CompositeCurve convertedOutline = outLineFace.Outline.ToCompositeCurve();
                                                                devDept.Eyeshot.Entities.Mesh convertedFace = outLineFace.ToMesh();
                                                                if (convertedFace != null)
                                                                {
                                                                    if (convertedOutline != null)
                                                                    {
                                                                        // The part matrix is passed as an array to an
                                                                        // Eyeshot Transformation. The same conversion is
                                                                        // used for every matrix in this method, so all boxes
                                                                        // and planes are compared in one shared assembly
                                                                        // space.
                                                                        convertedOutline.TransformBy(new devDept.Geometry.Transformation(PartMatrices[partItemId].ToArray()));
                                                                        //process bounding box, used for determining cross sections overlapping or "touching each other"
                                                                        convertedOutline.Regen(LocalSettings.GraphicOptions.Tolerance);
                                                                        convertedFace.TransformBy(new devDept.Geometry.Transformation(PartMatrices[partItemId].ToArray()));
                                                                        convertedFace.Regen(LocalSettings.GraphicOptions.Tolerance);
                                                                        // The box is read only after Regen at the graphics
                                                                        // tolerance, so it reflects the transformed mesh. If
                                                                        // either corner is null, the face is skipped without
                                                                        // comparing it against any partner.
                                                                        boundingBoxMin = convertedFace.BoxMin;
                                                                        boundingBoxMax = convertedFace.BoxMax;
                                                                        if (boundingBoxMin != null && boundingBoxMax != null)
                                                                        {
                                                                            // The box is grown by maximumDistance on every axis
                                                                            // so that parts separated by a small gap still count
                                                                            // as touching. For example, a box from (0,0,0) to
                                                                            // (10,5,2) with maximumDistance 1 becomes (-1,-1,-1)
                                                                            // to (11,6,3).
                                                                            boundingBoxMin.X -= maximumDistance;
                                                                            boundingBoxMin.Y -= maximumDistance;
                                                                            boundingBoxMin.Z -= maximumDistance;
                                                                            boundingBoxMax.X += maximumDistance;
                                                                            boundingBoxMax.Y += maximumDistance;
                                                                            boundingBoxMax.Z += maximumDistance;

                                                                            //compare with others parts
                                                                            foreach (int others in solids.Keys)
                                                                            {
                                                                                // The partner loop ranges over solids keys, so a
                                                                                // part with faces but no solid entry is never
                                                                                // compared as a partner. Cancel is also checked here
                                                                                // for each partner part.
                                                                                if (Cancel)
                                                                                {
                                                                                    throw new OperationCanceledException();
                                                                                }
                                                                                // Under the weld check, a pair is kept only if some
                                                                                // weld joins these two exact parts. Either part may
                                                                                // be the main or the secondary one.
                                                                                if (checkWeldings)
                                                                                {
                                                                                    if (weldings == null)
                                                                                    {
                                                                                        continue;
                                                                                    }
                                                                                    if (weldings.Where(wel => wel.MainPartItemId == partItemId && wel.SecondaryPartItemId == others).ToList().Count == 0)
                                                                                    {
                                                                                        if (weldings.Where(wel => wel.MainPartItemId == others && wel.SecondaryPartItemId == partItemId).ToList().Count == 0)
                                                                                        {
                                                                                            continue;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                // The same id-set rule applies to the partner: when
                                                                                // excludedPartIds is non-null, only partners whose
                                                                                // id is contained in it are compared.
                                                                                if (excludedPartIds != null)
                                                                                {
                                                                                    if (!excludedPartIds.Contains(others))
                                                                                    {
                                                                                        continue;
                                                                                    }
                                                                                }
                                                                                // A part is never compared with itself, and a
                                                                                // partner whose solid is null is skipped.
                                                                                if (others == partItemId)
                                                                                    continue;

                                                                                if (solids[others] == null)
                                                                                    continue;

                                                                                // The partner solid is transformed on a clone rather
                                                                                // than on the stored entry in solids. Its whole box
                                                                                // acts as a cheap first test before each partner
                                                                                // face is converted and measured one by one.
                                                                                devDept.Eyeshot.Entities.Solid otherSolid = (devDept.Eyeshot.Entities.Solid)solids[others].Clone();
                                                                                otherSolid.TransformBy(new devDept.Geometry.Transformation(PartMatrices[others].ToArray()));
                                                                                devDept.Geometry.Point3D otherBoundingBoxMin = otherSolid.BoxMin;
                                                                                devDept.Geometry.Point3D otherBoundingBoxMax = otherSolid.BoxMax;
                                                                                // The grown face box is tested against the partner
                                                                                // solid's box here. For example, the grown box from
                                                                                // (-1,-1,-1) to (11,6,3) touches a partner box
                                                                                // starting at (11,0,0), while one starting at
                                                                                // (11.5,0,0) is skipped.
                                                                                if (!devDept.Geometry.Utility.DoOverlapOrTouch(boundingBoxMin, boundingBoxMax, otherBoundingBoxMin, otherBoundingBoxMax))
                                                                                    continue;

                                                                                // A partner also needs a non-empty face list and a
                                                                                // non-null matrix. Otherwise no partner face can be
                                                                                // placed in assembly space, and no chain is produced
                                                                                // for this pair.
                                                                                if (PartFaces.ContainsKey(others))
                                                                                {
                                                                                    if (PartFaces[others] != null && PartFaces[others].Count > 0)
                                                                                    {
                                                                                        //compare all parts cross sections with one part
                                                                                        if (PartMatrices.ContainsKey(others))
                                                                                        {
                                                                                            if (PartMatrices[others] != null)
                                                                                            {
                                                                                                // Each partner face is tested separately, and its
                                                                                                // index becomes the second item of the stored tuple.
                                                                                                // One part pair can therefore add several entries
                                                                                                // under the same face key.
                                                                                                for (int otherFace = 0; otherFace < PartFaces[others].Count; otherFace++)
                                                                                                {
                                                                                                    if (Cancel)
                                                                                                    {
                                                                                                        throw new OperationCanceledException();
                                                                                                    }
                                                                                                    // A partner face without an outline skips only the
                                                                                                    // outline pass. The inline pass below still runs for
                                                                                                    // that face when HasCurveData is set.
                                                                                                    Face3D outlineface = PartFaces[others][otherFace];
                                                                                                    if (outlineface.Outline != null)
                                                                                                    {
                                                                                                        devDept.Eyeshot.Entities.CompositeCurve converted_outline = outlineface.Outline.ToCompositeCurve();
                                                                                                        devDept.Eyeshot.Entities.Mesh converted_face = outlineface.ToMesh();
                                                                                                        if (converted_face != null)
                                                                                                        {
                                                                                                            if (converted_outline != null)
                                                                                                            {
                                                                                                                converted_outline.TransformBy(new devDept.Geometry.Transformation(PartMatrices[others].ToArray()));
                                                                                                                converted_outline.Regen(LocalSettings.GraphicOptions.Tolerance);

                                                                                                                converted_face.TransformBy(new devDept.Geometry.Transformation(PartMatrices[others].ToArray()));
                                                                                                                converted_face.Regen(LocalSettings.GraphicOptions.Tolerance);

                                                                                                                // The partner box variables are overwritten here
                                                                                                                // with the box of this single partner face,
                                                                                                                // narrowing the solid-level test to the face
                                                                                                                // actually being compared.
                                                                                                                otherBoundingBoxMin = converted_face.BoxMin;
                                                                                                                otherBoundingBoxMax = converted_face.BoxMax;
                                                                                                                if (otherBoundingBoxMin != null)
                                                                                                                {
                                                                                                                    if (otherBoundingBoxMax != null)
                                                                                                                    {
                                                                                                                        // Overlap uses the owner face's grown box against
                                                                                                                        // the partner face's plain box. The whole gap
                                                                                                                        // allowance therefore comes from the single
                                                                                                                        // maximumDistance margin added to the owner face.
                                                                                                                        if (devDept.Geometry.Utility.DoOverlapOrTouch(boundingBoxMin, boundingBoxMax, otherBoundingBoxMin, otherBoundingBoxMax))
                                                                                                                        {
                                                                                                                            devDept.Geometry.Plane plane = null;
                                                                                                                            // The plane comes from the owner face's outline in
                                                                                                                            // assembly space. A non-planar owner outline
                                                                                                                            // produces no chain at all, and the plane is then
                                                                                                                            // used to measure how far each partner edge lies
                                                                                                                            // from the owner face.
                                                                                                                            if (convertedOutline.IsPlanar(LocalSettings.GraphicOptions.Tolerance, out plane))
                                                                                                                            {
                                                                                                                                if (plane != null)
                                                                                                                                {
                                                                                                                                    // line2 collects the current connected chain. A new
                                                                                                                                    // chain is started whenever a kept curve does not
                                                                                                                                    // touch the last curve of the current one.
                                                                                                                                    List<ICurve3D> line2 = new List<ICurve3D>();
                                                                                                                                    for (int curve3d = 0; curve3d < converted_outline.CurveList.Count; curve3d++)
                                                                                                                                    {
                                                                                                                                        devDept.Geometry.Point3D p1 = converted_outline.CurveList[curve3d].StartPoint, p2 = converted_outline.CurveList[curve3d].EndPoint;
                                                                                                                                        // An edge is kept only if both of its end points lie
                                                                                                                                        // within maximumDistance of the plane. With
                                                                                                                                        // maximumDistance 1 and end points 0.5 and 1.2 from
                                                                                                                                        // the plane, the edge is dropped even though part of
                                                                                                                                        // it is close.
                                                                                                                                        double distance1 = p1.DistanceTo(plane), distance2 = p2.DistanceTo(plane);
                                                                                                                                        if (Math.Abs(distance1) <= maximumDistance && Math.Abs(distance2) <= maximumDistance)
                                                                                                                                        {
                                                                                                                                            // The kept edge is moved from assembly space into
                                                                                                                                            // the owner part's local frame with the inverse of
                                                                                                                                            // its matrix. If the matrix cannot be inverted, the
                                                                                                                                            // edge is silently dropped. The inverse is
                                                                                                                                            // recomputed for each edge.
                                                                                                                                            ICurve3D curve = converted_outline.CurveList[curve3d].FromICurve();
                                                                                                                                            var partMatrix = PartMatrices[partItemId];
                                                                                                                                            Matrix remove = null;
                                                                                                                                            if (partMatrix.Inverse(out remove))
                                                                                                                                            {
                                                                                                                                                curve.TransformBy(new Transformation3D(remove));

                                                                                                                                                // Chaining compares only with the last curve in
                                                                                                                                                // line2, using exact point equality on any pair of
                                                                                                                                                // ends. For example, A (p0 to p1) and then B (p1 to
                                                                                                                                                // p2) join into one chain, while a following C (p5
                                                                                                                                                // to p6) closes [A, B] and starts [C].
                                                                                                                                                if (line2.Count == 0)
                                                                                                                                                    line2.Add(curve);
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    //if fine join line to new line (make Path from 2x 3DLine next joint point)
                                                                                                                                                    if (line2[line2.Count - 1].EndPoint == curve.StartPoint ||
                                                                                                                                                    line2[line2.Count - 1].EndPoint == curve.EndPoint ||
                                                                                                                                                    line2[line2.Count - 1].StartPoint == curve.StartPoint ||
                                                                                                                                                    line2[line2.Count - 1].StartPoint == curve.EndPoint
                                                                                                                                                    )
                                                                                                                                                    {
                                                                                                                                                        line2.Add(curve);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        //else add into curve sets as previously
                                                                                                                                                        if (!curveSets.ContainsKey(partItemId))
                                                                                                                                                            curveSets.Add(partItemId, new Dictionary<int, List<Tuple<int, int, List<ICurve3D>>>>());
                                                                                                                                                        if (!curveSets[partItemId].ContainsKey(face))
                                                                                                                                                            curveSets[partItemId].Add(face, new List<Tuple<int, int, List<ICurve3D>>>());
                                                                                                                                                        curveSets[partItemId][face].Add(new Tuple<int, int, List<ICurve3D>>(others, otherFace, line2));
                                                                                                                                                        line2 = new List<ICurve3D>();
                                                                                                                                                        line2.Add(curve);
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                    // The last open chain is stored after the edge loop
                                                                                                                                    // ends, unless the single-curve check below rejects
                                                                                                                                    // it.
                                                                                                                                    if (line2.Count > 0)
                                                                                                                                    {
                                                                                                                                        bool keepCurves = true;
                                                                                                                                        // The extra check runs only without curve data, only
                                                                                                                                        // when the chain holds exactly one curve, and only
                                                                                                                                        // when the partner's profile is a cylinder or a
                                                                                                                                        // conic shape. Chains of two or more curves are
                                                                                                                                        // always kept.
                                                                                                                                        if (!HasCurveData && line2.Count == 1)
                                                                                                                                        {
                                                                                                                                            if (Parts.ContainsKey(others) && Parts[others] != null && (Parts[others].GetProfile().Type == SectionType.Cylinder || Parts[others].GetProfile().Type == SectionType.ConicShape))
                                                                                                                                            {
                                                                                                                                                //skip a single curve that already lies on an in line of the other part
                                                                                                                                                ICurve3D otherCurve = ((ICloneable)line2[0]).Clone() as ICurve3D;
                                                                                                                                                Matrix mainMatrix = PartMatrices[partItemId];
                                                                                                                                                Matrix removeOther = null;
                                                                                                                                                // If the partner matrix cannot be inverted, no
                                                                                                                                                // comparison is made and the curve is kept.
                                                                                                                                                if (PartMatrices[others].Inverse(out removeOther))
                                                                                                                                                {
                                                                                                                                                    otherCurve.TransformBy(new Transformation3D(mainMatrix));
                                                                                                                                                    otherCurve.TransformBy(new Transformation3D(removeOther));
                                                                                                                                                    // Every face of the partner is searched, not only
                                                                                                                                                    // otherFace, so a match on any of the partner's
                                                                                                                                                    // inner lines rejects the curve.
                                                                                                                                                    for (int checkFace = 0; checkFace < PartFaces[others].Count; checkFace++)
                                                                                                                                                    {
                                                                                                                                                        if (Cancel)
                                                                                                                                                        {
                                                                                                                                                            throw new OperationCanceledException();
                                                                                                                                                        }
                                                                                                                                                        Face3D otherOutlineFace = PartFaces[others][checkFace];
                                                                                                                                                        if (otherOutlineFace.Inlines != null && otherOutlineFace.Inlines.Count > 0)
                                                                                                                                                        {
                                                                                                                                                            foreach (Path3D inline in otherOutlineFace.Inlines)
                                                                                                                                                            {
                                                                                                                                                                if (inline.Curves != null && inline.Curves.Count > 0)
                                                                                                                                                                {
                                                                                                                                                                    foreach (ICurve3D inlineCurve in inline.Curves)
                                                                                                                                                                    {
                                                                                                                                                                        // A match needs exact equality of both end points,
                                                                                                                                                                        // in either direction. A curve that only overlaps an
                                                                                                                                                                        // inner line, or one that differs by rounding, is
                                                                                                                                                                        // still kept.
                                                                                                                                                                        if ((inlineCurve.StartPoint == otherCurve.StartPoint && inlineCurve.EndPoint == otherCurve.EndPoint) ||
                                                                                                                                                                            (inlineCurve.EndPoint == otherCurve.StartPoint && inlineCurve.StartPoint == otherCurve.EndPoint))
                                                                                                                                                                        {
                                                                                                                                                                            // The break here, and the two checks below, leave
                                                                                                                                                                            // all three nested loops as soon as one match is
                                                                                                                                                                            // found.
                                                                                                                                                                            keepCurves = false;
                                                                                                                                                                            break;
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                    if (!keepCurves)
                                                                                                                                                                        break;
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                            if (!keepCurves)
                                                                                                                                                                break;
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                        // A kept chain is added under the owner part and
                                                                                                                                        // face, creating the two dictionary levels on first
                                                                                                                                        // use. Nothing is merged, so the same pair of faces
                                                                                                                                        // can gather several entries.
                                                                                                                                        if (keepCurves)
                                                                                                                                        {
                                                                                                                                            //outlines included, save outlines
                                                                                                                                            if (!curveSets.ContainsKey(partItemId))
                                                                                                                                                curveSets.Add(partItemId, new Dictionary<int, List<Tuple<int, int, List<ICurve3D>>>>());
                                                                                                                                            if (!curveSets[partItemId].ContainsKey(face))
                                                                                                                                                curveSets[partItemId].Add(face, new List<Tuple<int, int, List<ICurve3D>>>());
                                                                                                                                            curveSets[partItemId][face].Add(new Tuple<int, int, List<ICurve3D>>(others, otherFace, line2));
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
                                                                                                    // With curve data present, the partner face's inner
                                                                                                    // lines are also compared against the owner face.
                                                                                                    // This runs for each partner face whether or not the
                                                                                                    // outline pass above produced a chain, including
                                                                                                    // when the outline was null.
                                                                                                    if (HasCurveData)
                                                                                                    {
                                                                                                        //compare in lines of the other part with the outline face
                                                                                                        if (outlineface.Inlines != null && outlineface.Inlines.Count > 0)
                                                                                                        {
                                                                                                            foreach (Path3D inline in outlineface.Inlines)
                                                                                                            {
                                                                                                                // Each inner line is converted on its own, and the
                                                                                                                // partner face mesh is converted again for each
                                                                                                                // inner line to supply the box used in the test
                                                                                                                // below.
                                                                                                                devDept.Eyeshot.Entities.CompositeCurve converted_inLines = inline.ToCompositeCurve();
                                                                                                                devDept.Eyeshot.Entities.Mesh converted_meshedOutline = outlineface.ToMesh();
                                                                                                                if (converted_meshedOutline != null)
                                                                                                                {
                                                                                                                    if (converted_inLines != null)
                                                                                                                    {
                                                                                                                        // Both the inner line and the partner face mesh are
                                                                                                                        // placed in assembly space with the partner matrix
                                                                                                                        // before the box and distance tests, matching the
                                                                                                                        // outline pass.
                                                                                                                        converted_inLines.TransformBy(new devDept.Geometry.Transformation(PartMatrices[others].ToArray()));
                                                                                                                        converted_inLines.Regen(LocalSettings.GraphicOptions.Tolerance);
                                                                                                                        converted_meshedOutline.TransformBy(new devDept.Geometry.Transformation(PartMatrices[others].ToArray()));
                                                                                                                        converted_meshedOutline.Regen(LocalSettings.GraphicOptions.Tolerance);
                                                                                                                        otherBoundingBoxMin = converted_meshedOutline.BoxMin;
                                                                                                                        otherBoundingBoxMax = converted_meshedOutline.BoxMax;
                                                                                                                        if (otherBoundingBoxMin != null)
                                                                                                                        {
                                                                                                                            if (otherBoundingBoxMax != null)
                                                                                                                            {
                                                                                                                                if (devDept.Geometry.Utility.DoOverlapOrTouch(boundingBoxMin, boundingBoxMax, otherBoundingBoxMin, otherBoundingBoxMax))
                                                                                                                                {
                                                                                                                                    devDept.Geometry.Plane plane = null;
                                                                                                                                    // The same owner plane test applies as in the
                                                                                                                                    // outline pass. A non-planar owner outline yields no
                                                                                                                                    // inline chains either.
                                                                                                                                    if (convertedOutline.IsPlanar(LocalSettings.GraphicOptions.Tolerance, out plane))
                                                                                                                                    {
                                                                                                                                        if (plane != null)
                                                                                                                                        {
                                                                                                                                            List<ICurve3D> line2 = new List<ICurve3D>();
                                                                                                                                            for (int curve3d = 0; curve3d < converted_inLines.CurveList.Count; curve3d++)
                                                                                                                                            {
                                                                                                                                                devDept.Geometry.Point3D p1 = converted_inLines.CurveList[curve3d].StartPoint, p2 = converted_inLines.CurveList[curve3d].EndPoint;
                                                                                                                                                // Unlike the outline pass, each absolute distance is
                                                                                                                                                // passed through ValvoNia.Base.Tools.Math.Round with
                                                                                                                                                // 0.0001 before it is compared with maximumDistance.
                                                                                                                                                // Apart from that rounding, the keep rule is the
                                                                                                                                                // same.
                                                                                                                                                if (ValvoNia.Base.Tools.Math.Round(Math.Abs(p1.DistanceTo(plane)), 0.0001, false) <= maximumDistance && ValvoNia.Base.Tools.Math.Round(Math.Abs(p2.DistanceTo(plane)), 0.0001, false) <= maximumDistance)
                                                                                                                                                {
                                                                                                                                                    // As in the outline pass, the kept inline edge moves
                                                                                                                                                    // into the owner's local frame by the inverse
                                                                                                                                                    // matrix, and it is dropped if the inverse fails.
                                                                                                                                                    ICurve3D curve = converted_inLines.CurveList[curve3d].FromICurve();
                                                                                                                                                    var partMatrix = PartMatrices[partItemId];
                                                                                                                                                    Matrix remove = null;
                                                                                                                                                    if (partMatrix.Inverse(out remove))
                                                                                                                                                    {
                                                                                                                                                        curve.TransformBy(new Transformation3D(remove));

                                                                                                                                                        // Chaining follows the same last-curve,
                                                                                                                                                        // exact-endpoint rule as the outline pass. Closed
                                                                                                                                                        // chains are stored with the same owner part, face,
                                                                                                                                                        // partner part and partner face tags.
                                                                                                                                                        if (line2.Count == 0)
                                                                                                                                                            line2.Add(curve);
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            //if fine join line to new line (make Path from 2x 3DLine next joint point)
                                                                                                                                                            if (line2[line2.Count - 1].EndPoint == curve.StartPoint ||
                                                                                                                                                            line2[line2.Count - 1].EndPoint == curve.EndPoint ||
                                                                                                                                                            line2[line2.Count - 1].StartPoint == curve.StartPoint ||
                                                                                                                                                            line2[line2.Count - 1].StartPoint == curve.EndPoint
                                                                                                                                                            )
                                                                                                                                                            {
                                                                                                                                                                line2.Add(curve);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                //else add into curve sets as previously
                                                                                                                                                                if (!curveSets.ContainsKey(partItemId))
                                                                                                                                                                    curveSets.Add(partItemId, new Dictionary<int, List<Tuple<int, int, List<ICurve3D>>>>());
                                                                                                                                                                if (!curveSets[partItemId].ContainsKey(face))
                                                                                                                                                                    curveSets[partItemId].Add(face, new List<Tuple<int, int, List<ICurve3D>>>());
                                                                                                                                                                curveSets[partItemId][face].Add(new Tuple<int, int, List<ICurve3D>>(others, otherFace, line2));
                                                                                                                                                                line2 = new List<ICurve3D>();
                                                                                                                                                                line2.Add(curve);
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                            // The trailing inline chain is stored without the
                                                                                                                                            // single-curve check, so a lone inline curve is
                                                                                                                                            // always kept.
                                                                                                                                            if (line2.Count > 0)
                                                                                                                                            {
                                                                                                                                                //in lines included, save in lines
                                                                                                                                                if (!curveSets.ContainsKey(partItemId))
                                                                                                                                                    curveSets.Add(partItemId, new Dictionary<int, List<Tuple<int, int, List<ICurve3D>>>>());
                                                                                                                                                if (!curveSets[partItemId].ContainsKey(face))
                                                                                                                                                    curveSets[partItemId].Add(face, new List<Tuple<int, int, List<ICurve3D>>>());
                                                                                                                                                curveSets[partItemId][face].Add(new Tuple<int, int, List<ICurve3D>>(others, otherFace, line2));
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
    }
}
