/*
 * Turns CAM paths into two contour lists: an outer outline, and inline contours for closed shapes
 * that lie inside it. GetContourSegmentList splits the level-filtered outline into straight
 * vertex-to-vertex segments, and each segment carries the arcs found between its ends.
 * PathToInlineOutline2 first polygonises the outline and builds those segments. It then splices
 * each open path entity into the outline, appends closed entities that do not cross the outline to
 * the inline list, and lets closed crossing entities replace the outline. Entities flagged during
 * the first pass are handled afterwards against the rebuilt outline. PathToInlineOutline does a
 * simpler splice by testing path end points against outline edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamHelper
    {
        /// <summary>
        /// Walks the level-filtered contours once and emits a segment each time a non-arc contour
        /// moves to a new position. Contours with a non-zero radius in between are gathered as that
        /// segment's arc list. Example: A(r0), B(r0), C(r5), D(r0) starts with oldPoint D and gives
        /// (D,A,null), (A,B,null), (B,D,[C]).
        /// </summary>
        public static ContourSegment[] GetContourSegmentList(List<CamContour> outlineAll, Niveau level)
        {
            if (outlineAll == null)
            {
                throw new ArgumentNullException("outlineAll");
            }
            // Niveau.UNKNOW acts as a wildcard that keeps every contour, whatever its level.
            var outline = new List<CamContour>();
            foreach (var c in outlineAll)
            {
                if (level == Niveau.UNKNOW || c.niv == level)
                {
                    outline.Add(c);
                }
            }
            var ret = new List<ContourSegment>();
            var evolut = new List<CamContour>();
            // Starting from the last contour makes the first segment close the loop back onto the
            // first contour. This indexing needs at least one contour on the requested level, and
            // the equal-point test below reads the second-to-last one.
            var oldPoint = outline[outline.Count - 1];
            CamContour c1 = null;
            int i;
            for (i = 0; i < outline.Count; i++)
            {
                c1 = outline[i];
                // Arcs only collect here. Arcs that come after the final non-arc contour stay in
                // evolut and are not returned.
                if (c1.Radius != 0)
                {
                    evolut.Add(c1);
                }
                else
                {
                    // on ne prend plus que les bifurcation
                    if (c1.ToPoint3D() != oldPoint.ToPoint3D() ||
                        (c1.ToPoint3D() == oldPoint.ToPoint3D() && outline[outline.Count - 2].Radius > 0))
                    {
                        // A null arc list marks a plain straight segment. A fresh list is started
                        // so the next segment does not share these arcs.
                        ret.Add(new ContourSegment(oldPoint, c1, evolut.Count > 0 ? evolut : null));
                        evolut = new List<CamContour>();
                    }
                    // oldPoint moves on even when no segment was emitted. Collected arcs then
                    // carry over to the next segment that is emitted.
                    oldPoint = c1;
                }
            }
            // The segment list is empty when no non-arc contour changes position.
            return ret.ToArray();
        }

        /// <summary>
        /// Works in place: outline and inline are changed, unconverted gets open entities no
        /// contour could be found for, and inlineCampath gets closed entities kept as inline.
        /// selectContour is passed to GetContour to pick among candidate contours.
        /// </summary>
        public static void PathToInlineOutline2(List<CamPath> path, List<CamContour> inline, List<CamContour> outline, Niveau level = Niveau.UNKNOW, BoundingBox2D boudingBox = null, List<CamPathEntity> unconverted = null, SelectContour selectContour = SelectContour.Auto, List<CamPathEntity> inlineCampath = null, bool alwaysRemoveOutside = false)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            if (inline == null)
            {
                throw new ArgumentNullException("inline");
            }
            if (outline == null)
            {
                throw new ArgumentNullException("outline");
            }
            // The bounding box and alwaysRemoveOutside are handed to the entity builder. Only the
            // entities it returns are processed.
            var pathEntities = CamPathEntity.GetPathEntity(path, boudingBox, alwaysRemoveOutside);
            // The polygonised result is copied back into the caller's list object, so the caller
            // sees the change. The 0.1 value is the tolerance given to Polygonise.
            var polyOutline = CCam.Polygonise(ref outline, 0.1);
            outline.Clear();
            outline.AddRange(polyOutline);
            // Snapshot of the original level contours, taken before any edit. Later steps compare
            // against it to tell original contours from newly inserted ones.
            var outlineOld = new List<CamContour>();
            for (var j = 0; j < outline.Count; j++)
            {
                var c = outline[j];
                if (level == Niveau.UNKNOW || c.niv == level)
                {
                    outlineOld.Add(c);
                }
            }
            // Built once from the polygonised outline. Edits made in the loop below do not refresh
            // it; only the deferred pass recomputes segments.
            var segList = CamHelper.GetContourSegmentList(outline, level);
            var toSegment = new List<CamPathEntity>();
            foreach (var cpe in pathEntities)
            {
                if (cpe.Path.Count > 0)
                {
                    if (!cpe.Close)
                    {
                        var toTreat = true;
                        var firstOnly = false;
                        // toTreat selects between inserting the found contour and inserting the
                        // entity's own geometry. firstOnly defers the entity until all other
                        // entities have changed the outline.
                        var f00 = CamHelper.GetContour(segList, cpe, out toTreat, out firstOnly, selectContour);
                        if (f00 != null)
                        {
                            if (firstOnly)
                            {
                                toSegment.Add(cpe);
                            }
                            else
                            {
                                // When the found contour turns the other way from the original
                                // outline, it is reoriented so that spliced contours follow the
                                // outline's direction.
                                var trigoInOutFile = CCam.GetTrigo(outlineOld);
                                var trigoContour = CCam.GetTrigo(f00);
                                if (trigoInOutFile != trigoContour)
                                {
                                    CCam.Orient(f00, outlineOld.First().niv, trigoInOutFile);
                                }
                                // Every original contour that is not part of the found contour is
                                // removed. The position of the first removed one becomes the
                                // insertion point. If nothing is removed, nothing is inserted.
                                var firstIdx = -1;
                                foreach (var c in outlineOld)
                                {
                                    if (!f00.Contains(c))
                                    {
                                        if (firstIdx == -1)
                                        {
                                            firstIdx = outline.IndexOf(c);
                                        }
                                        outline.Remove(c);
                                    }
                                }
                                if (firstIdx >= 0)
                                {
                                    // Contours already in the outline are dropped from f00, so
                                    // only the new ones are inserted at the gap.
                                    if (toTreat)
                                    {
                                        foreach (var c in outlineOld)
                                        {
                                            if (f00.Contains(c))
                                            {
                                                f00.Remove(c);
                                            }
                                        }
                                        outline.InsertRange(firstIdx, f00);
                                    }
                                    else
                                    {
                                        // In this case the entity's own geometry replaces the
                                        // removed run instead of the found contour.
                                        var new00 = cpe.GetAsContour();
                                        // take lag path
                                        if (new00 != null && new00.Count > 0)
                                        {
                                            CamContour old00 = null;
                                            for (var i = 0; i < new00.Count; i++)
                                            {
                                                var pc = new00[i];
                                                // The copy keeps this contour's chamfer and V0..V3
                                                // before they are overwritten. The values shift one
                                                // step forward: each contour takes its predecessor's
                                                // values, and the first gets None and zeros.
                                                var pcDupl = pc.Clone() as CamContour;
                                                if (old00 != null)
                                                {
                                                    pc.Chamfer = old00.Chamfer;
                                                    pc.V0 = old00.V0;
                                                    pc.V1 = old00.V1;
                                                    pc.V2 = old00.V2;
                                                    pc.V3 = old00.V3;
                                                }
                                                else
                                                {
                                                    pc.Chamfer = ContourChamfer.None;
                                                    pc.V0 = 0;
                                                    pc.V1 = 0;
                                                    pc.V2 = 0;
                                                    pc.V3 = 0;
                                                }
                                                old00 = pcDupl.Clone() as CamContour;
                                            }
                                            // Inserting every item at the same index reverses the
                                            // order. For new00 [a,b,c] the outline ends up holding
                                            // c,b,a starting at firstIdx.
                                            foreach (var c00s in new00)
                                            {
                                                outline.Insert(firstIdx, c00s);
                                            }
                                        }
                                    }
                                }
                                // remove double source
                                for (int i = outline.Count - 1; i >= 0; i--)
                                {
                                    // Walks backwards and compares each contour with its
                                    // predecessor, wrapping from index 0 to the last item, to drop
                                    // duplicates created by the splice.
                                    var pt = outline[i];
                                    CamContour ptAfter = null;
                                    if (i > 0)
                                    {
                                        ptAfter = outline[i - 1];
                                    }
                                    else
                                    {
                                        ptAfter = outline[outline.Count - 1];
                                    }
                                    // The same object appearing twice in a row is always removed.
                                    if ((pt == ptAfter))
                                    {
                                        outline.RemoveAt(i);
                                    }
                                    else if (pt.ToPoint3D() == ptAfter.ToPoint3D())
                                    {
                                        // For two distinct contours at the same point, the one
                                        // with a non-zero chamfer is kept and the other is
                                        // removed. If neither has a chamfer, both stay.
                                        if (pt.Chamfer != 0)
                                        {
                                            // supprimer celui d'avant
                                            if (i > 0)
                                            {
                                                outline.RemoveAt(i - 1);
                                            }
                                            else
                                            {
                                                // recherche du dernier qui est plus avant dans la liste
                                                outline.RemoveAt(outline.Count - 1);
                                            }
                                        }
                                        else if (ptAfter.Chamfer != 0)
                                        {
                                            // supprimer celui actuel
                                            outline.RemoveAt(i);
                                        }
                                    }
                                    // A second check against the contour two places back, also
                                    // wrapping, removes the current contour when it is the very
                                    // same object.
                                    if (i > 1)
                                    {
                                        ptAfter = outline[i - 2];
                                    }
                                    else if (i == 1)
                                    {
                                        ptAfter = outline[outline.Count - 1];
                                    }
                                    else if (i == 0 && outline.Count > 2)
                                    {
                                        ptAfter = outline[outline.Count - 2];
                                    }
                                    if (pt == ptAfter)
                                    {
                                        outline.RemoveAt(i);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Open entities for which GetContour returns nothing are only
                            // reported, and only when the caller supplies a list.
                            if (unconverted != null)
                            {
                                unconverted.Add(cpe);
                            }
                        }
                    }
                    else
                    {
                        // A closed entity counts as crossing the outline as soon as any one of its
                        // paths hits a segment.
                        var intersect = false;
                        foreach (CamPath camPath in cpe.Path)
                        {
                            if (CamHelper.GetContourSegmentIndex(segList, camPath).ToArray().Length > 0)
                            {
                                intersect = true;
                                break;
                            }
                        }
                        if (!intersect)
                        {
                            // path in outline, don't cut
                            if (inlineCampath != null)
                            {
                                inlineCampath.Add(cpe);
                            }
                            var asContour = cpe.GetAsContour();

                            // The previous last inline contour is flagged End, so every closed
                            // island ends on its own terminator.
                            if (inline != null && inline.Count > 0)
                            {
                                inline[inline.Count - 1].End = true;
                            }
                            // Only the final contour of this entity gets the end flag.
                            for (var ic = 0; ic < asContour.Count; ic++)
                            {
                                var cont = asContour[ic];
                                inline.Add(cont);
                                if (ic == asContour.Count - 1)
                                {
                                    cont.SetEnd(true);
                                }
                            }
                        }
                        else
                        {
                            // A closed entity that crosses the outline becomes the whole new
                            // outline, dropping every contour of every level.
                            var OUTLINE_NEW = cpe.GetAsContour();
                            outline.Clear();
                            outline.AddRange(OUTLINE_NEW);
                        }
                    }
                }
            }
            // Deferred entities are matched against segments rebuilt from the edited outline, not
            // against the first segment list.
            foreach (var cpe in toSegment)
            {
                var toTreat = true;
                var forced = false;
                var f00 = CamHelper.GetContour(GetContourSegmentList(outline, level), cpe, out toTreat, out forced, selectContour);
                if (f00 != null)
                {
                    // The flag filled in the firstOnly position decides here. When it is set,
                    // every contour on the level is replaced by the found contour.
                    if (forced)
                    {
                        for (int i = outline.Count - 1; i >= 0; i--)
                        {
                            if (level == Niveau.UNKNOW || outline[i].niv == level)
                            {
                                outline.RemoveAt(i);
                            }
                        }
                        outline.AddRange(f00);
                    }
                }
            }
            // Among level contours, End is true only for the item at the outline's last index. If
            // that item is on another level, no level contour is flagged.
            for (int i = 0; i < outline.Count; i++)
            {
                if (level == Niveau.UNKNOW || outline[i].niv == level)
                {
                    outline[i].End = i == outline.Count - 1;
                }
            }
        }


        /// <summary>
        /// conversion du path gcam en outline et inline
        /// </summary>
        public static void PathToInlineOutline(List<CamPath> path, List<CamContour> inline, List<CamContour> outline)
        {
            // Open entities are spliced into the outline by locating their first and end points on
            // outline edges. Closed entities are appended to inline.
            foreach (var cpe in CamPathEntity.GetPathEntity(path))
            {
                if (!cpe.Close)
                {
                    var pathcontour = new List<CamContour>();
                    // These two names hold the entity's first point and end point.
                    var upright = new Point2D(cpe.FirstPoint.X, cpe.FirstPoint.Y);
                    var downleft = new Point2D(cpe.EndPoint.X, cpe.EndPoint.Y);

                    int replace = -1;
                    bool checkReplaceUr = false;
                    bool checkReplaceDl = false;

                    // Each contour i forms an edge to contour i+1, and the last one wraps back to
                    // contour 0. Points within 0.01 of an edge count as lying on it.
                    for (int i = 0; i < outline.Count; i++)
                    {
                        var pt2 = outline[i];
                        var pt1 = new Point2D(pt2.X, pt2.Y);
                        Point2D p;
                        if (i + 1 == outline.Count)
                        {
                            p = new Point2D(outline[0].X, outline[0].Y);
                        }
                        else
                        {
                            p = new Point2D(outline[i + 1].X, outline[i + 1].Y);
                        }
                        var s = new Segment2D(pt1, p);
                        checkReplaceUr = upright.IsOn(s, 0.01);
                        checkReplaceDl = downleft.IsOn(s, 0.01);
                        // The first edge touched records which end landed on it: 1 for the first
                        // point, 2 for the end point.
                        if (replace == -1)
                        {
                            if (checkReplaceUr)
                            {
                                replace = 1;
                            }
                            else if (checkReplaceDl)
                            {
                                replace = 2;
                            }
                            if (checkReplaceUr && checkReplaceDl)
                            {
                                // When both ends fall on the same edge, the path is inserted right
                                // after pt1. It runs forward when its first point is nearer pt1
                                // and reversed otherwise, so it leaves and returns along that
                                // edge.
                                var pr = cpe.GetAsContour();
                                if (upright.DistanceTo(pt1) < downleft.DistanceTo(pt1))
                                {
                                    foreach (var pc in pr)
                                    {
                                        outline.Insert(i + 1, pc);
                                        i++;
                                    }
                                }
                                else
                                {
                                    for (int j = pr.Count - 1; j >= 0; j--)
                                    {
                                        outline.Insert(i + 1, pr[j]);
                                        i++;
                                    }
                                }
                                break;
                            }
                        }
                        else if (checkReplaceUr || checkReplaceDl)
                        {
                            // On reaching the second edge, the contours passed since the first
                            // edge and this edge's start are removed. The path is then inserted at
                            // that spot. Example: first point on P1–P2 and end point on P3–P4
                            // gives P0, P1, path, P4, P5.
                            foreach (var c in pathcontour)
                            {
                                outline.Remove(c);
                            }
                            var index = outline.IndexOf(pt2);
                            outline.Remove(pt2);
                            var pr = cpe.GetAsContour();
                            // The path runs forward when it started on the first edge and reversed
                            // when its end point was found there first, so it always leads from
                            // the first edge to the second.
                            if (replace == 1)
                            {
                                foreach (var pc in pr)
                                {
                                    outline.Insert(index, pc);
                                    index++;
                                }
                            }
                            else if (replace == 2)
                            {
                                for (int j = pr.Count - 1; j >= 0; j--)
                                {
                                    outline.Insert(index, pr[j]);
                                    index++;
                                }
                            }
                            break;
                        }
                        else
                        {
                            // Only contours after the first touched edge are collected. The first
                            // edge's own start contour is kept.
                            pathcontour.Add(pt2);
                        }
                    }
                }
                else
                {
                    // Each closed entity's contours are appended to the inline list as a separate
                    // island.
                    foreach (var c in cpe.GetAsContour())
                    {
                        inline.Add(c);
                    }
                    // The end flag is set on the inline only when the inline has points; with an
                    // empty inline this would fail on index -1.
                    if (inline.Count > 0)
                    {
                        inline[inline.Count - 1].SetEnd(true);
                    }
                }
            }
        }
    }
}
