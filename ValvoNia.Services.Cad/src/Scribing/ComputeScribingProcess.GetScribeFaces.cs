/*
 * Builds the list of faces used to scribe one face of a part, reusing a cached group from
 * FaceGroups when one exists and OemTolerance is true. Otherwise, when there is no curve data and
 * the face is flagged in PartPlaneFlags, the stored face from PartFaces is extruded into a solid,
 * and the solid is cut by planes at the edges of a profile bounding box. From each resulting
 * piece, the face whose normal matches the reference vector is taken back out. That face is offset
 * by edgeGap and, when flangeGap is large enough, extruded and cut again against a second box
 * built with flangeGap. Faces that are not flagged are returned as stored. The method reads the
 * process state (FaceGroups, Parts, PartFaces, PartPlaneFlags, HasCurveData, edgeGap, flangeGap)
 * and writes none of it.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.PartData;
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics.Solids;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using Point3D = devDept.Geometry.Point3D;
using Plane = devDept.Geometry.Plane;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;

namespace ValvoNia.Services.Cad.Scribing
{
    /// <summary>
    /// Class for Scribing Process.
    /// </summary>
    public partial class ComputeScribingProcess : Jalvavel.Processes.ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        /// <summary>
        /// Gets the 3D faces of a part face that are used for scribing.
        /// </summary>
        /// <param name="PartId">PartId.</param>
        /// <param name="FaceId">FaceId.</param>
        /// <param name="OemTolerance">OemTolerance.</param>
        /// <returns></returns>
        private List<Face3D> GetScribeFaces(int PartId, int FaceId, bool OemTolerance = true)
        {
            // Any exception thrown while building or cutting geometry is logged here, and the
            // method then returns null, the same result a caller gets for a face that has no
            // usable outline.
            try
            {
                // A call with OemTolerance false always skips the cache and rebuilds the faces. So
                // does a part with no FaceGroups entry, or a null entry for this face. Any
                // exception raised by these lookups goes to the catch at the end and gives null.
                if (FaceGroups.ContainsKey(PartId) &&
                    FaceGroups[PartId][FaceId] != null && OemTolerance)
                    return FaceGroups[PartId][FaceId];
                // The part data is read up front. The profile item feeds both bounding-box calls,
                // the profile supplies the section type and the web radius, and the deformation
                // state is used only for morphed tubes.
                Part part = Parts[PartId];
                PartProfileItem partProfileItem = part.GetPartProfileItem();
                ValvoNia.Cad.Cam3D.BaseData.Profile profile = part.GetProfile();
                PartDeformation partDeformation = part.GetDeformedState();
                // Only a stored face with at least one outline curve is processed. A null face, a
                // null outline or an empty curve list falls through to the final return null. A
                // face that does pass this check always returns a list, although that list may be
                // empty.
                if (PartFaces[PartId][FaceId] != null &&
                    (PartFaces[PartId][FaceId].Outline != null
                    && PartFaces[PartId][FaceId].Outline.Curves != null && PartFaces[PartId][FaceId].Outline.Curves.Count > 0))
                {
                    // Collects one face for each trimmed piece that yields a matching face. In the
                    // unflagged case it holds just the stored face.
                    List<Face3D> face3Ds = new List<Face3D>();

                    // The extrude-and-trim path runs only when HasCurveData is false and the
                    // second item of this face's PartPlaneFlags entry is true. In every other case
                    // the else branch adds the stored face unchanged.
                    if (!HasCurveData && PartPlaneFlags[PartId][FaceId].Item2)
                    {
                        // vector is the reference direction used twice. The extrusion runs along
                        // its negative, and later the faces of the trimmed solids are chosen by
                        // matching their normal to it.
                        Vector3D vector = (Vector3D)PartFaces[PartId][FaceId].Normal.Clone();
                        // Box of the profile for this face's plane, taken from the first item of
                        // the flags, with zero for both extra arguments. Its X range places the
                        // two X cuts, and its Y range places either the Y cuts or the Z cuts,
                        // depending on the plane.
                        BoundingBox2D flangeBBox2D = GetProfileBoundingBox(partProfileItem, PartPlaneFlags[PartId][FaceId].Item1, 0, 0);
                        // A null box, or a box with zero width or height, skips all the work
                        // below. The method then returns an empty list rather than null.
                        if (flangeBBox2D != null &&
                            flangeBBox2D.Width > 0 && flangeBBox2D.Height > 0)
                        {
                            // The solid sits 10 units behind the face. For a normal of (0,0,1) the
                            // extrusion vector is -1 * (0,0,1) * 10 = (0,0,-10), so the face
                            // becomes the cap at the front of the solid.
                            ExtrudedSolid extrudedSolid = new ExtrudedSolid(PartFaces[PartId][FaceId], -1 * vector * 10);

                            // Only tube sections can have their extrusion rebuilt from a deformed
                            // state. Every other section type keeps the extrusion of the stored
                            // face.
                            if (profile.Type == SectionType.Tube)
                            {
                                // The extrusion is replaced only when the deformation state is
                                // Morphed and IsValid returns true. A null, unmorphed or invalid
                                // deformation keeps the original extrusion.
                                if (partDeformation != null &&
                                    partDeformation.State == PartDeformationState.Morphed &&
                                    partDeformation.IsValid())
                                {
                                    // Looks up the deformed face that holds the midpoint of the
                                    // outline. An index of -1 means no face was found, and the
                                    // original extrusion is kept.
                                    int index = partDeformation.GetFaceIndex(PartFaces[PartId][FaceId].Outline.MidPoint);
                                    if (index > -1)
                                    {
                                        // Transformation recorded for that deformed face. A null
                                        // or identity matrix leaves the original extrusion in
                                        // place.
                                        Transformation3D matrix = partDeformation.GetTransformation(index);
                                        // This clone's outline is the one transformed below, and
                                        // the clone is extruded in place of the stored face.
                                        Face3D face =
                                            (Face3D)PartFaces[PartId][FaceId].Clone();
                                        if (matrix != null && !matrix.IsIdentity)
                                        {
                                            // result starts as a 4x4 identity and receives the
                                            // inverse. When Inverse returns false, nothing is
                                            // transformed and the original extrusion stays.
                                            Matrix result = Matrix.Identity(4);
                                            if (matrix.Matrix.Inverse(out result))
                                            {
                                                // The outline is mapped through the inverse of the
                                                // face's transformation. After that, the reference
                                                // direction is no longer the stored normal but +Z,
                                                // or -Z for a Bottom face.
                                                face.Outline.TransformBy(new Transformation3D(result));
                                                vector = Vector3D.AxisZ;
                                                if (PartPlaneFlags[PartId][FaceId].Item1 == PartPlane.Bottom)
                                                    vector = Vector3D.NegativeAxisZ;
                                                // The new extrusion replaces the first one. Because
                                                // vector was reassigned, the face selection further
                                                // down also matches against the Z axis instead of
                                                // the stored normal.
                                                extrudedSolid = new ExtrudedSolid(face, -1 * vector * 10);
                                            }
                                        }
                                    }
                                }
                            }

                            // Only the first solid returned by the extrusion is used. A null or
                            // empty result leaves the list empty.
                            List<Solid> solids = extrudedSolid.GetSolids3D(LocalSettings.GraphicOptions.Tolerance);
                            if (solids != null && solids.Count > 0)
                            {
                                Solid solid = solids[0];
                                // The original single solid is kept in solid. Each catch below
                                // resets the working list to it, which drops every piece produced
                                // by earlier cuts.
                                if (solid != null &&
                                    flangeBBox2D != null &&
                                    flangeBBox2D.Width > 0 &&
                                    flangeBBox2D.Height > 0)
                                {
                                    // solids2 is the working list. It starts with the one extruded
                                    // solid, and each cut replaces its contents with the pieces
                                    // that cut produced.
                                    List<Solid> solids2 = new List<Solid>();
                                    solids2.Add(solid);
                                    // cut by xmin
                                    try
                                    {
                                        // The first cut plane sits at the box's minimum X with its
                                        // normal pointing along -X. For a box from X = -50 to 50,
                                        // the plane passes through (-50,0,0).
                                        Plane plane = new Plane(new Point3D(flangeBBox2D.Min.X, 0, 0), -1 * devDept.Geometry.Vector3D.AxisX);
                                        List<Solid> solids2_copy = new List<Solid>();
                                        // The working list is drained into solids2_copy, keeping
                                        // the order. For [A,B,C], inserting C, then B, then A at
                                        // index 0 gives [A,B,C], and solids2 ends up empty, ready
                                        // to take the results.
                                        for (int i = solids2.Count - 1; i >= 0; i--)
                                        {
                                            solids2_copy.Insert(0, solids2[i]);
                                            solids2.RemoveAt(i);
                                        }
                                        // Each solid from the previous step is cut on its own, so
                                        // one failed cut does not affect the others.
                                        foreach (Solid item in solids2_copy)
                                        {
                                            // A clone is what gets cut, so the uncut item is still
                                            // available to be put back if the cut fails.
                                            Solid clone = (Solid)item.Clone();
                                            Solid[] tmp = null;
                                            // CutBy reports its outcome as a booleanFailureType.
                                            // Any value other than Success counts as a failure.
                                            booleanFailureType cut_bft =
                                                clone.CutBy(plane, out tmp);
                                            // On success, the cut clone goes back into the list
                                            // followed by every extra piece returned through tmp.
                                            // On failure, the uncut item is re-added, so a failed
                                            // cut never loses a solid.
                                            if (cut_bft == booleanFailureType.Success)
                                            {
                                                if (clone != null)
                                                {
                                                    solids2.Add(clone);
                                                    if (tmp != null &&
                                                        tmp.Length > 0)
                                                    {
                                                        foreach (Solid aa in tmp)
                                                            solids2.Add(aa);
                                                    }
                                                }
                                            }
                                            else
                                                solids2.Add(item);
                                        }
                                    }
                                    catch
                                    {
                                        // If the cut throws, the list is rebuilt from the first
                                        // extruded solid alone, so the cuts that follow start
                                        // again from the whole solid.
                                        solids2 = new List<Solid>();
                                        solids2.Add(solid);
                                    }
                                    // cut by xmax
                                    try
                                    {
                                        // The second X cut sits at the box's maximum X, with its
                                        // normal along +X. For a box from X = -50 to 50, it passes
                                        // through (50,0,0).
                                        Plane plane = new Plane(new Point3D(flangeBBox2D.Max.X, 0, 0), devDept.Geometry.Vector3D.AxisX);
                                        List<Solid> solids2_copy = new List<Solid>();
                                        for (int i = solids2.Count - 1; i >= 0; i--)
                                        {
                                            solids2_copy.Insert(0, solids2[i]);
                                            solids2.RemoveAt(i);
                                        }
                                        foreach (Solid item in solids2_copy)
                                        {
                                            Solid clone = (Solid)item.Clone();
                                            Solid[] tmp = null;
                                            booleanFailureType cut_bft =
                                                clone.CutBy(plane, out tmp);
                                            if (cut_bft == booleanFailureType.Success)
                                            {
                                                if (clone != null)
                                                {
                                                    solids2.Add(clone);
                                                    if (tmp != null &&
                                                        tmp.Length > 0)
                                                    {
                                                        foreach (Solid aa in tmp)
                                                            solids2.Add(aa);
                                                    }
                                                }
                                            }
                                            else
                                                solids2.Add(item);
                                        }
                                    }
                                    catch
                                    {
                                        // As with the first cut, an exception here discards both X
                                        // cuts and restores the original solid.
                                        solids2 = new List<Solid>();
                                        solids2.Add(solid);
                                    }

                                    // The second pair of cuts depends on the face's plane. Top and
                                    // Bottom faces are bounded in Y, and Left and Right faces are
                                    // bounded in Z.
                                    switch (PartPlaneFlags[PartId][FaceId].Item1)
                                    {
                                        case PartPlane.Top:
                                        case PartPlane.Bottom:
                                            // cut by ymax
                                            try
                                            {
                                                // Top and Bottom faces take the box's Y range as
                                                // world Y. This cut goes through (0, Max.Y, 0) with
                                                // its normal along +Y.
                                                Plane plane = new Plane(new Point3D(0, flangeBBox2D.Max.Y, 0), devDept.Geometry.Vector3D.AxisY);
                                                List<Solid> solids2_copy = new List<Solid>();
                                                for (int i = solids2.Count - 1; i >= 0; i--)
                                                {
                                                    solids2_copy.Insert(0, solids2[i]);
                                                    solids2.RemoveAt(i);
                                                }
                                                foreach (Solid item in solids2_copy)
                                                {
                                                    Solid clone = (Solid)item.Clone();
                                                    Solid[] tmp = null;
                                                    booleanFailureType cut_bft =
                                                        clone.CutBy(plane, out tmp);
                                                    if (cut_bft == booleanFailureType.Success)
                                                    {
                                                        if (clone != null)
                                                        {
                                                            solids2.Add(clone);
                                                            if (tmp != null &&
                                                                tmp.Length > 0)
                                                            {
                                                                foreach (Solid aa in tmp)
                                                                    solids2.Add(aa);
                                                            }
                                                        }
                                                    }
                                                    else
                                                        solids2.Add(item);
                                                }
                                            }
                                            catch
                                            {
                                                // An exception here restores the single original
                                                // solid, discarding the X cuts as well.
                                                solids2 = new List<Solid>();
                                                solids2.Add(solid);
                                            }
                                            // cut by ymin
                                            try
                                            {
                                                // The lower Y bound goes through (0, Min.Y, 0) with
                                                // its normal along -Y. It completes the four-sided
                                                // trim for Top and Bottom faces.
                                                Plane plane = new Plane(new Point3D(0, flangeBBox2D.Min.Y, 0), -1 * devDept.Geometry.Vector3D.AxisY);
                                                List<Solid> solids2_copy = new List<Solid>();
                                                for (int i = solids2.Count - 1; i >= 0; i--)
                                                {
                                                    solids2_copy.Insert(0, solids2[i]);
                                                    solids2.RemoveAt(i);
                                                }
                                                foreach (Solid item in solids2_copy)
                                                {
                                                    Solid clone = (Solid)item.Clone();
                                                    Solid[] tmp = null;
                                                    booleanFailureType cut_bft =
                                                        clone.CutBy(plane, out tmp);
                                                    if (cut_bft == booleanFailureType.Success)
                                                    {
                                                        if (clone != null)
                                                        {
                                                            solids2.Add(clone);
                                                            if (tmp != null &&
                                                                tmp.Length > 0)
                                                            {
                                                                foreach (Solid aa in tmp)
                                                                    solids2.Add(aa);
                                                            }
                                                        }
                                                    }
                                                    else
                                                        solids2.Add(item);
                                                }
                                            }
                                            catch
                                            {
                                                // An exception on the last cut also goes back to the
                                                // untrimmed solid.
                                                solids2 = new List<Solid>();
                                                solids2.Add(solid);
                                            }

                                            break;
                                        // Left and Right faces use the box's 2D Y range as world
                                        // Z. For Min.Y = 0 and Max.Y = 40, the cuts lie at z = 0
                                        // and z = 40.
                                        case PartPlane.Left:
                                        case PartPlane.Right:
                                            // cut by zmax
                                            try
                                            {
                                                // The upper bound goes through (0, 0, Max.Y) with
                                                // its normal along +Z.
                                                Plane plane = new Plane(new Point3D(0, 0, flangeBBox2D.Max.Y), devDept.Geometry.Vector3D.AxisZ);
                                                List<Solid> solids2_copy = new List<Solid>();
                                                for (int i = solids2.Count - 1; i >= 0; i--)
                                                {
                                                    solids2_copy.Insert(0, solids2[i]);
                                                    solids2.RemoveAt(i);
                                                }
                                                foreach (Solid item in solids2_copy)
                                                {
                                                    Solid clone = (Solid)item.Clone();
                                                    Solid[] tmp = null;
                                                    booleanFailureType cut_bft =
                                                        clone.CutBy(plane, out tmp);
                                                    if (cut_bft == booleanFailureType.Success)
                                                    {
                                                        // A successful cut adds the cut clone and its extra
                                                        // pieces, in the same way as the other cuts.
                                                        solids2.Add(clone);
                                                        if (tmp != null &&
                                                            tmp.Length > 0)
                                                        {
                                                            foreach (Solid aa in tmp)
                                                                solids2.Add(aa);
                                                        }
                                                    }
                                                    else
                                                        solids2.Add(item);
                                                }
                                            }
                                            catch
                                            {
                                                // An exception restores the single original solid
                                                // and discards the pieces from every earlier cut.
                                                solids2 = new List<Solid>();
                                                solids2.Add(solid);
                                            }
                                            // cut by zmin
                                            try
                                            {
                                                // The lower bound goes through (0, 0, Min.Y) with
                                                // its normal along -Z.
                                                Plane plane = new Plane(new Point3D(0, 0, flangeBBox2D.Min.Y), -1 * devDept.Geometry.Vector3D.AxisZ);
                                                List<Solid> solids2_copy = new List<Solid>();
                                                for (int i = solids2.Count - 1; i >= 0; i--)
                                                {
                                                    solids2_copy.Insert(0, solids2[i]);
                                                    solids2.RemoveAt(i);
                                                }
                                                foreach (Solid item in solids2_copy)
                                                {
                                                    Solid clone = (Solid)item.Clone();
                                                    Solid[] tmp = null;
                                                    booleanFailureType cut_bft =
                                                        clone.CutBy(plane, out tmp);
                                                    if (cut_bft == booleanFailureType.Success)
                                                    {
                                                        if (clone != null)
                                                        {
                                                            solids2.Add(clone);
                                                            if (tmp != null &&
                                                                tmp.Length > 0)
                                                            {
                                                                foreach (Solid aa in tmp)
                                                                    solids2.Add(aa);
                                                            }
                                                        }
                                                    }
                                                    else
                                                        solids2.Add(item);
                                                }
                                            }
                                            catch
                                            {
                                                // An exception on this last cut also goes back to
                                                // the untrimmed solid.
                                                solids2 = new List<Solid>();
                                                solids2.Add(solid);
                                            }

                                            break;

                                        // Any other plane value gets only the two X cuts.
                                        default: break;
                                    }

                                    // Every piece left after the cuts can add one face to the
                                    // result. The list's order follows the order of the pieces.
                                    if (solids2 != null &&
                                        solids2.Count > 0)
                                    {
                                        foreach (Solid solid2 in solids2)
                                        {
                                            // Pieces with no portions have no faces to read and
                                            // are skipped.
                                            if (solid2 != null &&
                                                solid2.Portions != null &&
                                                solid2.Portions.Count > 0)
                                            {
                                                // Reads the bounded faces of the piece as Face3D
                                                // objects, so their normals and outlines can be
                                                // compared.
                                                List<Face3D> face3Ds2 = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(solid2);
                                                if (face3Ds2 != null &&
                                                    face3Ds2.Count > 0)
                                                {
                                                    // Because the extrusion runs along -vector, the face
                                                    // whose normal matches vector is the front cap, the
                                                    // original face clipped to the box. The first match
                                                    // within 0.001 is taken.
                                                    Face3D face2 = null;
                                                    foreach (Face3D face in face3Ds2)
                                                    {
                                                        if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreCoincident(face.Normal, vector, 0.001))
                                                        {
                                                            face2 = face;
                                                            break;
                                                        }
                                                    }
                                                    // A piece with no matching face, or one whose
                                                    // matching face has an empty outline, adds nothing.
                                                    if (face2 != null &&
                                                        face2.Outline != null &&
                                                        face2.Outline.Curves != null &&
                                                        face2.Outline.Curves.Count > 0)
                                                    {
                                                        // The normal is saved before the offset, because the
                                                        // offset call takes face2 by reference and can
                                                        // change it.
                                                        Vector3D normal = (Vector3D)face2.Normal.Clone();
                                                        BoundingBox3D boundingBox = face2.Outline.BoundingBox;
                                                        // When edgeGap exceeds both the width and the height
                                                        // of the face, the whole method returns null,
                                                        // dropping any faces already collected. With edgeGap
                                                        // 5, a 4 by 3 face returns null, while a 10 by 3
                                                        // face goes on.
                                                        if (edgeGap > boundingBox.Width
                                                            && edgeGap > boundingBox.Height &&
                                                            OemTolerance)
                                                        {
                                                            return null;
                                                        }
                                                        // With OemTolerance true and a positive edgeGap, the
                                                        // face is offset along its own normal by edgeGap,
                                                        // with 0.5 as the last argument. A zero edgeGap
                                                        // leaves the face as it was.
                                                        if (edgeGap > 0 && OemTolerance)
                                                            ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref face2, face2.Normal, edgeGap, 0.5);
                                                        // If the offset changed the normal, the saved one is
                                                        // put back.
                                                        if (!Vector3D.AreCoincident(face2.Normal, normal, 0.001))
                                                            face2.Normal = normal;
                                                        // If the normal still does not match after being
                                                        // restored, the method returns null and drops all
                                                        // faces collected so far.
                                                        if (!Vector3D.AreCoincident(face2.Normal, normal, 0.001))
                                                            return null;
                                                        // Rounds the face's geometry to 0.0001 before it is
                                                        // used or extruded again.
                                                        face2.Round(0.0001);
                                                        // The second pass needs flangeGap to exceed edgeGap
                                                        // plus the profile's web radius. With edgeGap 2 and
                                                        // web radius 3, a flangeGap of 6 runs it, while a
                                                        // flangeGap of 5 keeps the offset face.
                                                        if (OemTolerance && flangeGap > 0 && flangeGap > edgeGap + profile.GetWebRadius())
                                                        {
                                                            // Inside this branch OemTolerance is true, so the
                                                            // last argument is flangeGap. This gives the bounds
                                                            // used for the second set of cuts.
                                                            BoundingBox2D flangeBBox2D2 = GetProfileBoundingBox(partProfileItem, PartPlaneFlags[PartId][FaceId].Item1, 0,
                                                            OemTolerance ? flangeGap : 0);
                                                            // A null or zero-size second box skips the second
                                                            // pass, and the offset face is added as it is.
                                                            if (flangeBBox2D2 != null &&
                                                                flangeBBox2D2.Width > 0 && flangeBBox2D2.Height > 0)
                                                            {
                                                                // The offset face is extruded 10 units against
                                                                // vector, and this extrusion replaces the earlier
                                                                // one in extrudedSolid.
                                                                extrudedSolid = new ExtrudedSolid(face2, -1 * vector * 10);
                                                                List<Solid> solids3 = extrudedSolid.GetSolids3D(LocalSettings.GraphicOptions.Tolerance);
                                                                if (solids3 != null &&
                                                                    solids3.Count > 0)
                                                                {
                                                                    // Only the first solid of the new extrusion is cut.
                                                                    // If there is none, face2 is added unchanged.
                                                                    Solid solid3 = solids3[0];
                                                                    if (solid3 != null)
                                                                    {
                                                                        // Reassigning solids2 does not disturb the outer
                                                                        // foreach, which keeps enumerating the list it began
                                                                        // with. The rest of the original pieces are still
                                                                        // visited.
                                                                        solids2 = new List<Solid>();
                                                                        solids2.Add(solid3);
                                                                        // The second pass cuts only in Y or Z from the
                                                                        // second box. The X bounds come from the first pass,
                                                                        // already applied to face2.
                                                                        switch (PartPlaneFlags[PartId][FaceId].Item1)
                                                                        {
                                                                            case PartPlane.Top:
                                                                            case PartPlane.Bottom:
                                                                                // cut by ymax
                                                                                try
                                                                                {
                                                                                    // Upper Y bound from the second box, with its normal
                                                                                    // along +Y.
                                                                                    Plane plane = new Plane(new Point3D(0, flangeBBox2D2.Max.Y, 0), devDept.Geometry.Vector3D.AxisY);
                                                                                    List<Solid> solids2_copy = new List<Solid>();
                                                                                    for (int i = solids2.Count - 1; i >= 0; i--)
                                                                                    {
                                                                                        solids2_copy.Insert(0, solids2[i]);
                                                                                        solids2.RemoveAt(i);
                                                                                    }
                                                                                    foreach (Solid item in solids2_copy)
                                                                                    {
                                                                                        Solid clone = (Solid)item.Clone();
                                                                                        Solid[] tmp = null;
                                                                                        booleanFailureType cut_bft =
                                                                                            clone.CutBy(plane, out tmp);
                                                                                        if (cut_bft == booleanFailureType.Success)
                                                                                        {
                                                                                            if (clone != null)
                                                                                            {
                                                                                                solids2.Add(clone);
                                                                                                if (tmp != null &&
                                                                                                    tmp.Length > 0)
                                                                                                {
                                                                                                    foreach (Solid aa in tmp)
                                                                                                        solids2.Add(aa);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                            solids2.Add(item);
                                                                                    }
                                                                                }
                                                                                catch
                                                                                {
                                                                                    // An exception restores solid3, the second-pass
                                                                                    // extrusion, and not the first-pass solid.
                                                                                    solids2 = new List<Solid>();
                                                                                    solids2.Add(solid3);
                                                                                }
                                                                                // cut by ymin
                                                                                try
                                                                                {
                                                                                    // Lower Y bound from the second box, with its normal
                                                                                    // along -Y.
                                                                                    Plane plane = new Plane(new Point3D(0, flangeBBox2D2.Min.Y, 0), -1 * devDept.Geometry.Vector3D.AxisY);
                                                                                    List<Solid> solids2_copy = new List<Solid>();
                                                                                    for (int i = solids2.Count - 1; i >= 0; i--)
                                                                                    {
                                                                                        solids2_copy.Insert(0, solids2[i]);
                                                                                        solids2.RemoveAt(i);
                                                                                    }
                                                                                    foreach (Solid item in solids2_copy)
                                                                                    {
                                                                                        Solid clone = (Solid)item.Clone();
                                                                                        Solid[] tmp = null;
                                                                                        booleanFailureType cut_bft =
                                                                                            clone.CutBy(plane, out tmp);
                                                                                        if (cut_bft == booleanFailureType.Success)
                                                                                        {
                                                                                            if (clone != null)
                                                                                            {
                                                                                                solids2.Add(clone);
                                                                                                if (tmp != null &&
                                                                                                    tmp.Length > 0)
                                                                                                {
                                                                                                    foreach (Solid aa in tmp)
                                                                                                        solids2.Add(aa);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                            solids2.Add(item);
                                                                                    }
                                                                                }
                                                                                catch
                                                                                {
                                                                                    // An exception on this cut also goes back to the
                                                                                    // uncut second-pass extrusion.
                                                                                    solids2 = new List<Solid>();
                                                                                    solids2.Add(solid3);
                                                                                }

                                                                                break;
                                                                            case PartPlane.Left:
                                                                            case PartPlane.Right:
                                                                                // cut by zmax
                                                                                try
                                                                                {
                                                                                    // For Left and Right faces, the second box's Y range
                                                                                    // again maps to world Z. This is the upper cut, with
                                                                                    // its normal along +Z.
                                                                                    Plane plane = new Plane(new Point3D(0, 0, flangeBBox2D2.Max.Y), devDept.Geometry.Vector3D.AxisZ);
                                                                                    List<Solid> solids2_copy = new List<Solid>();
                                                                                    for (int i = solids2.Count - 1; i >= 0; i--)
                                                                                    {
                                                                                        solids2_copy.Insert(0, solids2[i]);
                                                                                        solids2.RemoveAt(i);
                                                                                    }
                                                                                    foreach (Solid item in solids2_copy)
                                                                                    {
                                                                                        Solid clone = (Solid)item.Clone();
                                                                                        Solid[] tmp = null;
                                                                                        booleanFailureType cut_bft =
                                                                                            clone.CutBy(plane, out tmp);
                                                                                        if (cut_bft == booleanFailureType.Success)
                                                                                        {
                                                                                            solids2.Add(clone);
                                                                                            if (tmp != null &&
                                                                                                tmp.Length > 0)
                                                                                            {
                                                                                                foreach (Solid aa in tmp)
                                                                                                    solids2.Add(aa);
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                            solids2.Add(item);
                                                                                    }
                                                                                }
                                                                                catch
                                                                                {
                                                                                    // An exception restores the single second-pass
                                                                                    // solid.
                                                                                    solids2 = new List<Solid>();
                                                                                    solids2.Add(solid3);
                                                                                }
                                                                                // cut by zmin
                                                                                try
                                                                                {
                                                                                    // Lower Z bound from the second box, with its normal
                                                                                    // along -Z.
                                                                                    Plane plane = new Plane(new Point3D(0, 0, flangeBBox2D2.Min.Y), -1 * devDept.Geometry.Vector3D.AxisZ);
                                                                                    List<Solid> solids2_copy = new List<Solid>();
                                                                                    for (int i = solids2.Count - 1; i >= 0; i--)
                                                                                    {
                                                                                        solids2_copy.Insert(0, solids2[i]);
                                                                                        solids2.RemoveAt(i);
                                                                                    }
                                                                                    foreach (Solid item in solids2_copy)
                                                                                    {
                                                                                        Solid clone = (Solid)item.Clone();
                                                                                        Solid[] tmp = null;
                                                                                        booleanFailureType cut_bft =
                                                                                            clone.CutBy(plane, out tmp);
                                                                                        if (cut_bft == booleanFailureType.Success)
                                                                                        {
                                                                                            if (clone != null)
                                                                                            {
                                                                                                solids2.Add(clone);
                                                                                                if (tmp != null &&
                                                                                                    tmp.Length > 0)
                                                                                                {
                                                                                                    foreach (Solid aa in tmp)
                                                                                                        solids2.Add(aa);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                            solids2.Add(item);
                                                                                    }
                                                                                }
                                                                                catch
                                                                                {
                                                                                    // An exception on the last second-pass cut also goes
                                                                                    // back to solid3.
                                                                                    solids2 = new List<Solid>();
                                                                                    solids2.Add(solid3);
                                                                                }

                                                                                break;

                                                                            // Other plane values leave the second-pass solid
                                                                            // uncut, and its front face can still replace face2.
                                                                            default: break;
                                                                        }
                                                                        if (solids2 != null &&
                                                                            solids2.Count > 0)
                                                                        {
                                                                            // Each piece is searched in turn, and a match
                                                                            // overwrites face2, so the last piece with a
                                                                            // matching face decides the result.
                                                                            foreach (Solid solid4 in solids2)
                                                                            {
                                                                                if (solid4 != null &&
                                                                                    solid4.Portions != null &&
                                                                                    solid4.Portions.Count > 0)
                                                                                {
                                                                                    List<Face3D> face3Ds3 = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(solid4);
                                                                                    if (face3Ds3 != null &&
                                                                                        face3Ds3.Count > 0)
                                                                                    {
                                                                                        Face3D face3 = null;
                                                                                        foreach (Face3D face in face3Ds3)
                                                                                        {
                                                                                            // The same 0.001 normal test as the first pass picks
                                                                                            // the front cap of each second-pass piece.
                                                                                            if (ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreCoincident(face.Normal, vector, 0.001))
                                                                                            {
                                                                                                face3 = face;
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                                        // When no second-pass piece has a matching face,
                                                                                        // face2 remains the offset, rounded face from the
                                                                                        // first pass.
                                                                                        if (face3 != null)
                                                                                            face2 = face3;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // One face is added for each first-pass piece that
                                                        // produced a valid matching face, whether or not the
                                                        // second pass replaced it.
                                                        face3Ds.Add(face2);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The stored face object itself is returned, without offset or trimming.
                        face3Ds.Add(PartFaces[PartId][FaceId]);
                    }
                    // This list is not written to FaceGroups here. A later call with the same
                    // arguments rebuilds it unless a cached group already exists.
                    return face3Ds;
                }
            }
            catch (Exception ex)
            {
                // The message names the process so that the log entry can be traced back to it.
                // Execution then continues to the null return below.
                OnLog(ex, "In GetScribeFaces within " + Name + " process.");
            }

            // Reached when the stored face has no usable outline, or after any exception has been
            // logged.
            return null;
        }
    }
}
