/*
 * Checks a part's leadcuts against the tooling faces of its profile and rebuilds the part's
 * leadcut list from the outcome. For each leadcut, its 2D path and the face outlines are
 * polygonized, given matching orientation and compared by curve endpoints. Each curve is tagged as
 * machinable or blocked, and may be split where it crosses a face outline. Consecutive curves with
 * the same tag are joined into cloned leadcuts, with the blocked ones marked DoNotMachine. Every
 * leadcut put in the result is also added to the part through AddTooling, after the part's leadcut
 * list has been cleared. The part comes from the first leadcut, so all leadcuts in the list are
 * treated as belonging to that one part.
 */
using System;
using System.Collections.Generic;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;
using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        #region methods

        /// <summary>
        /// Returns the leadcuts to keep. When validity checking is off, or the profile is missing,
        /// the input list comes back as it is. Otherwise the result holds unchanged originals and
        /// new clones built from pieces of their paths.
        /// </summary>
        private List<Cam3D.Toolings.PartLeadcut> ATL(List<Cam3D.Toolings.PartLeadcut> leadcuts) // Analyse the Leadcuts - ATL : Analyse The Leadcuts
        {
            Cam3D.ProjectStructure.Part part = null;
            // An empty list is rejected as well as a null one, because the part is read from
            // element 0 below.
            if (leadcuts == null || leadcuts.Count == 0)
                throw (new ArgumentNullException("Leadcuts list can not be null or empty!"));
            // With CheckValidity off, nothing is cleared or re-added and the input list is
            // returned at the end of the method.
            if (this.options.CheckValidity)
            {
                List<Cam3D.Toolings.PartLeadcut> result = new List<Cam3D.Toolings.PartLeadcut>();
                Cam3D.ProfileItems.PartProfileItem partProfileItem = null;
                Cam3D.BaseData.Profile profile = null;
                Geometry2D.Path2D leadcutPath = null;
                Geometry3D.Transformation3D transf = null;
                // Every leadcut is checked against this one part's profile, even if a leadcut in
                // the list was built for another part.
                part = leadcuts[0].GetPart();
                partProfileItem = part.GetPartProfileItem();
                double length = partProfileItem.Length;
                profile = partProfileItem.GetProfile();
                // The part's leadcuts are cleared before any checks. Each AddTooling call below
                // then rebuilds the list from only what this method keeps. When the profile is
                // null, the method returns straight after this clear without adding anything back.
                part.GetToolings().Leadcuts.Clear();
                if (profile == null) // GetProfile can be null if the length of the Part is not set!
                    return (leadcuts);
                if (partProfileItem != null)
                {
                    foreach (Cam3D.Toolings.PartLeadcut l in leadcuts)
                    {
                        // The leadcut's planar path and its 2D transformation are read once per
                        // leadcut. The same transformation moves every face outline into this
                        // path's frame, so all position tests compare points in one coordinate
                        // system.
                        leadcutPath = l.GetGeometryPlane2D();
                        transf = l.GetTransformation2D();
                        // Arcs are turned into chords within the chordal tolerance, so that each
                        // curve has the start and end points that the position tests use. The
                        // intersection step below also casts curves to Segment2D.
                        leadcutPath.Polygonize(Base.Param.UnpolygonizeArcChordal);
                        // Polygonizing can change the winding. The 2D path is flipped back when
                        // its orientation differs from the orientation of the original path seen
                        // in the leadcut's plane.
                        if (l.Path.IsTrigo(Cam3D.Cam3DHelper.GetPlane(l.Plane)) != leadcutPath.IsTrigo())
                            leadcutPath.SwitchOrientation();
                        // Faces are requested over the full profile length from offset 0.0, only
                        // for this leadcut's plane, as face-thickness tooling solids.
                        List<Geometry3D.Face3D> faces3D = profile.GetToolingFaces(partProfileItem.Length, 0.0, l.Plane, Cam3D.ToolingSolidType.FaceThicknessTooling, null);
                        // When no face exists on this plane, the leadcut has nothing to collide
                        // with and is kept whole in the final else branch.
                        if (faces3D != null &&
                            faces3D.Count > 0)
                        {
                            List<Geometry2D.Path2D> faces2D = new List<Geometry2D.Path2D>();
                            foreach (Geometry3D.Face3D f3d in faces3D)
                            {
                                if (f3d.Outline != null &&
                                    f3d.Outline.Curves != null &&
                                    f3d.Outline.Curves.Count > 0)
                                {
                                    // The outline is cloned before it is transformed, so the face
                                    // returned by the profile is not moved.
                                    Geometry3D.Path3D tmp = (Geometry3D.Path3D)f3d.Outline.Clone();
                                    tmp.TransformBy(transf);
                                    Geometry2D.Path2D path2d = tmp.ToPath2D();
                                    path2d.Polygonize(Base.Param.UnpolygonizeArcChordal);
                                    // Gives each face outline the same orientation as its 3D
                                    // outline in the leadcut's plane, as was done for the leadcut
                                    // path.
                                    if (f3d.Outline.IsTrigo(Cam3D.Cam3DHelper.GetPlane(l.Plane)) != path2d.IsTrigo())
                                        path2d.SwitchOrientation();
                                    faces2D.Add(path2d);
                                }
                            }
                            // One entry is added per curve, or two when a curve is split. Item1 is
                            // true for a machinable piece and false for a blocked one. Item2 is
                            // true for an unsplit original curve and false for a piece cut at an
                            // intersection point. Item3 is the curve itself. Entries stay in path
                            // order, which the grouping step depends on.
                            List<Tuple<bool, bool, Geometry2D.ICurve2D>> idc = new List<Tuple<bool, bool, Geometry2D.ICurve2D>>();
                            foreach (Geometry2D.ICurve2D curve2d in leadcutPath.Curves)
                            {
                                // First test: the curve is clear only if no face holds either
                                // endpoint in a position other than Outside. If faces2D is empty
                                // this test passes for every curve, so the leadcut is kept whole.
                                bool result1 = true;
                                foreach (Geometry2D.Path2D path2d in faces2D)
                                {
                                    if (((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) != Geometry.PointPositionType.Outside) ||
                                        ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) != Geometry.PointPositionType.Outside))
                                    {
                                        result1 = false;
                                        break;
                                    }
                                }
                                if (result1 == true)
                                {
                                    idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(true, true, curve2d));
                                    continue;
                                }
                                // Second test: if any single face holds both endpoints Inside, the
                                // curve is blocked as a whole.
                                result1 = true;
                                foreach (Geometry2D.Path2D path2d in faces2D)
                                {
                                    if (((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Inside) &&
                                        ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Inside))
                                    {
                                        result1 = false;
                                        break;
                                    }
                                }
                                if (result1 == false)
                                {
                                    idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, true, curve2d));
                                    continue;
                                }
                                else
                                {
                                    // Third test. Despite its name, outside does not mean an
                                    // endpoint lies outside. It becomes true when a second face
                                    // holds an endpoint Inside. So inside means at least one such
                                    // face, and outside means at least two.
                                    bool inside = false;
                                    bool outside = false;
                                    foreach (Geometry2D.Path2D path2d in faces2D)
                                    {
                                        if (((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Inside) ||
                                            ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Inside))
                                        {
                                            if (inside == true)
                                                outside = true;
                                            else
                                                inside = true;
                                        }
                                    }
                                    // No endpoint lies strictly Inside any face. Because the first
                                    // test failed, at least one endpoint is neither Outside nor
                                    // Inside for some face, for example a point on an outline.
                                    if (inside == false)
                                    {
                                        // Here the curve counts as machinable if at least one face
                                        // has both endpoints Outside.
                                        result1 = false;
                                        foreach (Geometry2D.Path2D path2d in faces2D)
                                        {
                                            if ((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Outside)
                                            {
                                                if ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Outside)
                                                {
                                                    result1 = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (result1 == true)
                                        {
                                            idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(true, true, curve2d));
                                            continue;
                                        }
                                        else
                                        {
                                            // Flange planes, or a curve that is axis-aligned
                                            // within 0.0001 in X or in Y, count as machinable when
                                            // a face has both endpoints Outside. Any other curve
                                            // is recorded as blocked.
                                            foreach (Geometry2D.Path2D path2d in faces2D)
                                            {
                                                if (((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Outside) &&
                                                    ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Outside))
                                                {
                                                    if (((l.Plane == Cam3D.PartPlane.TopFlange) || (l.Plane == Cam3D.PartPlane.BottomFlange)))
                                                    {
                                                        result1 = true;
                                                    }
                                                    else if (((Math.Abs(curve2d.StartPoint.Y - curve2d.EndPoint.Y) < 0.0001) || (Math.Abs(curve2d.StartPoint.X - curve2d.EndPoint.X) < 0.0001)))
                                                    {
                                                        result1 = true;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (result1 == true)
                                            {
                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(true, true, curve2d));
                                            }
                                            else
                                            {
                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, true, curve2d));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Exactly one face holds an endpoint Inside, so the curve
                                        // may cross that face's outline once and can be split
                                        // there.
                                        result1 = true;
                                        if (outside == false)
                                        {
                                            foreach (Geometry2D.Path2D path2d in faces2D)
                                            {
                                                // Only the first face holding an endpoint Inside is
                                                // examined, because the break at the end of this
                                                // block stops the loop.
                                                if (((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Inside) ||
                                                    ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Inside))
                                                {
                                                    bool found = false;
                                                    Geometry2D.Point2D p2d = null;
                                                    foreach (Geometry2D.ICurve2D c in path2d.Curves)
                                                    {
                                                        // The search stops at the first face edge with a
                                                        // single crossing point. If the curve is not a
                                                        // Segment2D, the as-cast passes null.
                                                        if (Geometry2D.Segment2D.Intersection((Geometry2D.Segment2D)c, curve2d as Geometry2D.Segment2D, out p2d) == Geometry.SegmentIntersectionType.UniquePoint)
                                                        {
                                                            if (p2d != null)
                                                            {
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (found == true && p2d != null)
                                                    {
                                                        // One endpoint is Outside this face and the other is
                                                        // Inside. On web planes, an axis-aligned curve is
                                                        // kept whole and machinable instead of being split.
                                                        // For example, (0,0) to (10,0) with a face starting
                                                        // at x=5 has a Y difference of 0, so it is recorded
                                                        // unsplit.
                                                        if (((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Outside) ||
                                                            ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Outside))
                                                        {
                                                            if ((l.Plane != Cam3D.PartPlane.TopFlange) && (l.Plane != Cam3D.PartPlane.BottomFlange))
                                                            {
                                                                if ((Math.Abs(curve2d.StartPoint.Y - curve2d.EndPoint.Y) < 0.0001) || (Math.Abs(curve2d.StartPoint.X - curve2d.EndPoint.X) < 0.0001))
                                                                    result1 = false;
                                                            }
                                                            if (result1 == false)
                                                            {
                                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(true, true, curve2d));
                                                            }
                                                            else if ((Geometry2D.Path2D.GetPosition(path2d, curve2d.StartPoint)) == Geometry.PointPositionType.Outside)
                                                            {
                                                                result1 = false;
                                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(true, false, new Geometry2D.Segment2D(curve2d.StartPoint, p2d)));
                                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, false, new Geometry2D.Segment2D(p2d, curve2d.EndPoint)));
                                                            }
                                                            else if ((Geometry2D.Path2D.GetPosition(path2d, curve2d.EndPoint)) == Geometry.PointPositionType.Outside)
                                                            {
                                                                // This is the mirror case: the end is Outside, so
                                                                // the blocked piece comes first and the machinable
                                                                // piece follows, keeping path order.
                                                                result1 = false;
                                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, false, new Geometry2D.Segment2D(curve2d.StartPoint, p2d)));
                                                                idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(true, false, new Geometry2D.Segment2D(p2d, curve2d.EndPoint)));
                                                            }
                                                            else
                                                                continue;
                                                        }
                                                        else
                                                        {
                                                            // Neither endpoint is Outside this face, for example
                                                            // one Inside and one on the outline, so the whole
                                                            // curve is blocked.
                                                            result1 = false;
                                                            idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, true, curve2d));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With no single crossing point found, the curve
                                                        // cannot be split and is blocked whole.
                                                        result1 = false;
                                                        idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, true, curve2d));
                                                    }
                                                    break;
                                                }
                                            }
                                            // result1 is false once an entry has been added for
                                            // this curve. The continue prevents the fallback add
                                            // at the end of the branch.
                                            if (result1 == false)
                                                continue;
                                        }
                                        else
                                        {
                                            // Two or more faces hold an endpoint Inside, so the
                                            // curve is not split. A clone is recorded as blocked
                                            // in place of the original curve.
                                            Geometry2D.Segment2D seg = (Geometry2D.Segment2D)(curve2d.Clone());
                                            foreach (Geometry2D.Path2D path2dTMP in faces2D)
                                            {
                                                if (((Geometry2D.Path2D.GetPosition(path2dTMP, seg.StartPoint)) == Geometry.PointPositionType.Inside) ||
                                                    ((Geometry2D.Path2D.GetPosition(path2dTMP, seg.EndPoint)) == Geometry.PointPositionType.Inside))
                                                {
                                                    result1 = false;
                                                    idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, true, seg));
                                                    break;
                                                }
                                            }
                                            if (result1 == false)
                                                continue;
                                        }
                                        // This is the fallback for any path above that added no
                                        // entry, so that every curve ends up in idc.
                                        idc.Add(new Tuple<bool, bool, Geometry2D.ICurve2D>(false, true, curve2d));
                                    }
                                }
                            }
                            // Any blocked or split entry means the leadcut must be rebuilt from
                            // pieces. Otherwise the original leadcut object itself is kept.
                            if (idc.Count > 0)
                            {
                                bool insideExist = false;
                                for (int i = 0; i < idc.Count; i++)
                                {
                                    Tuple<bool, bool, Geometry2D.ICurve2D> tuple = idc[i];
                                    if (tuple.Item1 == false || tuple.Item2 == false)
                                    {
                                        insideExist = true;
                                        break;
                                    }
                                }
                                if (insideExist == false)
                                {
                                    part.AddTooling(l);
                                    result.Add(l);
                                }
                                else
                                {
                                    // Consecutive entries with the same Item1 value are gathered
                                    // into curveGroup. When Item1 changes, the group gathered so
                                    // far is turned into a cloned leadcut. For example, flags
                                    // T,F,F,T give a group [c0] with the status copied from the
                                    // original, then [c1,c2] marked DoNotMachine, then [c3] marked
                                    // Normal at the end.
                                    List<Geometry2D.ICurve2D> curveGroup = new List<Geometry2D.ICurve2D>();
                                    bool isInsideRef = false;
                                    for (int i = 0; i < idc.Count; i++)
                                    {
                                        Tuple<bool, bool, Geometry2D.ICurve2D> idcTuple = idc[i];
                                        if (idcTuple.Item3 == null)
                                            continue;
                                        if (idcTuple.Item1 == true)
                                        {
                                            // A switch to a machinable entry closes a blocked
                                            // group. The i > 0 check keeps an empty group from
                                            // being closed at the first entry.
                                            if (i > 0)
                                            {
                                                if (isInsideRef == false)
                                                {
                                                    Geometry2D.Path2D p2d = new Geometry2D.Path2D(l.Path.IsOpened);
                                                    p2d.Curves = curveGroup;
                                                    // When the group has only straight pieces but the
                                                    // original path had arcs or was a circle, within a
                                                    // tolerance of 1e-06, the arcs are rebuilt from
                                                    // chords. This happens only when the global
                                                    // Unpolygonize flag is set.
                                                    if (p2d.ContainArcs() == false && (l.Path.ContainArcs() == true || l.Path.IsCircle(1e-06) == true))
                                                    {
                                                        if (Base.Param.Unpolygonize == true)
                                                        {
                                                            p2d.Unpolygonize(Base.Param.UnpolygonizeArcChordal);
                                                            if (p2d.ContainArcs() == true)
                                                            {
                                                                p2d.SplitArcs();
                                                                if (p2d.IsCircle(1e-06) == false)
                                                                {
                                                                    // The path is flipped and then flipped back if it no
                                                                    // longer matches the original's orientation, so it
                                                                    // ends up with the winding of l.Path. Circles skip
                                                                    // this step.
                                                                    p2d.SwitchOrientation();
                                                                    if (l.Path.IsTrigo(Cam3D.Cam3DHelper.GetPlane(l.Plane)) != p2d.IsTrigo())
                                                                        p2d.SwitchOrientation();
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Groups shorter than LeadcutPrecision, less 1e-06,
                                                    // are dropped. The group list is still reset below,
                                                    // so their curves are lost instead of joining the
                                                    // next group.
                                                    if (p2d.Length >= Base.Param.LeadcutPrecision - 1e-06)
                                                    {
                                                        // Each piece is a clone of the original leadcut
                                                        // carrying only the group's geometry, and it is
                                                        // registered on the part before the geometry is set.
                                                        Cam3D.Toolings.PartLeadcut leadcut = (Cam3D.Toolings.PartLeadcut)l.Clone();
                                                        part.AddTooling(leadcut);
                                                        leadcut.SetGeometryPlane2D(p2d);
                                                        leadcut.Status = Cam3D.ToolingStatus.DoNotMachine;
                                                        result.Add(leadcut);
                                                    }
                                                    curveGroup = new List<Geometry2D.ICurve2D>();
                                                }
                                            }
                                        }
                                        else if (i > 0)
                                        {
                                            // A switch to a blocked entry closes a machinable
                                            // group. Its clone keeps the status copied from the
                                            // original instead of being set here.
                                            if (isInsideRef == true)
                                            {
                                                Geometry2D.Path2D p2d = new Geometry2D.Path2D(l.Path.IsOpened);
                                                p2d.Curves = curveGroup;
                                                if (p2d.ContainArcs() == false && (l.Path.ContainArcs() == true || l.Path.IsCircle(1e-06) == true))
                                                {
                                                    if (Base.Param.Unpolygonize == true)
                                                    {
                                                        p2d.Unpolygonize(Base.Param.UnpolygonizeArcChordal);
                                                        if (p2d.ContainArcs() == true)
                                                        {
                                                            p2d.SplitArcs();
                                                            if (p2d.IsCircle(1e-06) == false)
                                                            {
                                                                p2d.SwitchOrientation();
                                                                if (l.Path.IsTrigo(Cam3D.Cam3DHelper.GetPlane(l.Plane)) != p2d.IsTrigo())
                                                                    p2d.SwitchOrientation();
                                                            }
                                                        }
                                                    }
                                                }
                                                if (p2d.Length >= Base.Param.LeadcutPrecision - 1e-06)
                                                {
                                                    Cam3D.Toolings.PartLeadcut leadcut = (Cam3D.Toolings.PartLeadcut)l.Clone();
                                                    part.AddTooling(leadcut);
                                                    leadcut.SetGeometryPlane2D(p2d);
                                                    result.Add(leadcut);
                                                }
                                                curveGroup = new List<Geometry2D.ICurve2D>();
                                            }
                                        }
                                        // The current entry always starts or extends the group
                                        // after any flush above. isInsideRef keeps its flag for
                                        // the next comparison.
                                        curveGroup.Add(idcTuple.Item3);
                                        isInsideRef = idcTuple.Item1;
                                        // The last entry always closes the open group. Its status
                                        // follows this entry's flag: Normal when machinable,
                                        // DoNotMachine when blocked.
                                        if (i == idc.Count - 1)
                                        {
                                            Geometry2D.Path2D p2d = new Geometry2D.Path2D(l.Path.IsOpened);
                                            p2d.Curves = curveGroup;
                                            if (p2d.ContainArcs() == false && (l.Path.ContainArcs() == true || l.Path.IsCircle(1e-06) == true))
                                            {
                                                if (Base.Param.Unpolygonize == true)
                                                {
                                                    p2d.Unpolygonize(Base.Param.UnpolygonizeArcChordal);
                                                    if (p2d.ContainArcs() == true)
                                                    {
                                                        p2d.SplitArcs();
                                                        if (p2d.IsCircle(1e-06) == false)
                                                        {
                                                            p2d.SwitchOrientation();
                                                            if (l.Path.IsTrigo(Cam3D.Cam3DHelper.GetPlane(l.Plane)) != p2d.IsTrigo())
                                                                p2d.SwitchOrientation();
                                                        }
                                                    }
                                                }
                                            }
                                            if (p2d.Length >= Base.Param.LeadcutPrecision - 1e-06)
                                            {
                                                Cam3D.Toolings.PartLeadcut leadcut = (Cam3D.Toolings.PartLeadcut)l.Clone();
                                                part.AddTooling(leadcut);
                                                leadcut.SetGeometryPlane2D(p2d);
                                                leadcut.Status = (idcTuple.Item1 == true) ? Cam3D.ToolingStatus.Normal : Cam3D.ToolingStatus.DoNotMachine;
                                                result.Add(leadcut);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no faces on this plane, the original leadcut is re-registered
                            // on the part unchanged.
                            part.AddTooling(l);
                            result.Add(l);
                        }
                    }
                    // Returned only after every leadcut has been processed. The result can hold
                    // more entries than the input when paths were split, or fewer when pieces were
                    // dropped for length.
                    return (result);
                }
            }
            // This point is reached when CheckValidity is off, or when the profile item is null.
            return (leadcuts);
        }

        #endregion
    }
}
