/*
 * Cleans up, orders and remaps the lead-cut paths of a CCam. RemoveLeadCut compares each pair of
 * consecutive Path points on one level against the outer contours, then the inner contour loops,
 * of that level; where the pair lies on an edge, it closes the group at the first point and drops
 * the second point when that point was a group end. It then removes groups left with a single
 * point. OrdonneLeadCut regroups Path by level and turns each group to a fixed direction,
 * LeadCut_Scribing moves every path into Scribing as cuts, and SymX mirrors all geometry of the
 * part. In Path, Inline and Scribing, a group is a run of entries closed by one whose End flag is
 * set.
 */
using ValvoNia.Cad.Cam.Blocs;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Segments are compared in the 2D frame of their level: X with Y on AME and AME_ARRIERE, X
        /// with Z on the other levels. A pair of Path points counts as lying on the edge when both
        /// points test true against an edge by TestSegment (straight move) or when the radii match
        /// within VMacro.leadcut_pre (arc).
        /// </summary>
        private void RemoveLeadCut(CCam Cam)
        {
            #region Déclarations des variables
            CamPath current_1, next_1;
            double x1, x2, y1, y2;
            // Four buckets indexed by (int)niv, so every contour level must convert to 0..3 or the
            // Add below throws.
            List<CamContour>[] outline_niv = new List<CamContour>[4] {new List<CamContour>(),
new List<CamContour>(),
new List<CamContour>(),
new List<CamContour>() };
            List<CamContour> temp = new List<CamContour>();
            CamContour temp_outline, next_outline;
            int k, j;
            bool trim = false;
            #endregion

            for (int i = 0; i < Cam.Outline.Count; i++)
            {
                CamContour contour = Cam.Outline[i];
                outline_niv[(int)contour.niv].Add(contour);
            }
            // Count is read again on each pass, so removing next_1 shortens the loop, and the next
            // pass pairs point i with the point that followed the removed one.
            for (int i = 0; i < Cam.Path.Count - 1; i++)
            {                
                current_1 = Cam.Path[i];
                next_1 = Cam.Path[i + 1];
                if (current_1.niv == next_1.niv)
                {
                    x1 = current_1.X;
                    x2 = next_1.X;
                    y1 = current_1.niv ==  Niveau.AME || current_1.niv == Niveau.AME_ARRIERE ? current_1.Y : current_1.Z;
                    y2 = next_1.niv == Niveau.AME || next_1.niv == Niveau.AME_ARRIERE ? next_1.Y : next_1.Z;
                    trim = false;
                    for (int j1 = 0; j1 < outline_niv[(int)current_1.niv].Count; j1++)
                    {                        
                        temp_outline = outline_niv[(int)current_1.niv][j1];
                        if (temp_outline.niv != current_1.niv) continue;
                        // The modulo pairs the last contour point with the first, so the closing
                        // edge of the outline is tested too.
                        next_outline = outline_niv[(int)current_1.niv][(j1 + 1) % outline_niv[(int)current_1.niv].Count];
                        if (temp_outline.niv != next_outline.niv) continue;
                        double _x1 = temp_outline.X;
                        double _x2 = next_outline.X;
                        double _y1 = temp_outline.niv == Niveau.AME || temp_outline.niv == Niveau.AME_ARRIERE ? temp_outline.Y : temp_outline.Z;
                        double _y2 = next_outline.niv == Niveau.AME || next_outline.niv == Niveau.AME_ARRIERE ? next_outline.Y : next_outline.Z;
                        // A radius under 0.01 marks a straight move; the segment matches only if
                        // both of its end points lie on the contour edge.
                        if (System.Math.Abs(next_1.Radius) < 0.01)
                        {
                            if (!TestSegment(_x1, _y1, _x2, _y2, x1, y1)) continue;
                            if (!TestSegment(_x1, _y1, _x2, _y2, x2, y2)) continue;
                            trim = true;
                            // Point i becomes the end of its group; if next_1 already closed a
                            // group, it is removed so that group ends at point i rather than one
                            // point later.
                            if (next_1.End) Cam.Path.RemoveAt(i + 1);
                            Cam.Path[i].End = true;
                            break;
                        }
                        else
                        {
                            // For an arc move, the distance from the contour point to the path's
                            // second point must equal the contour radius, and the contour and path
                            // radii must agree, both within leadcut_pre.
                            double distance = System.Math.Sqrt(System.Math.Pow(_x1 - x2, 2) + System.Math.Pow(_y1 - y2, 2));
                            if (System.Math.Abs(temp_outline.Radius - System.Math.Abs(next_1.Radius)) < VMacro.leadcut_pre && System.Math.Abs(distance - temp_outline.Radius) < VMacro.leadcut_pre)
                            {
                                trim = true;
                                if (next_1.End) Cam.Path.RemoveAt(i + 1);
                                Cam.Path[i].End = true;
                                break;
                            }       
                        }
                    }
                    // A match on the outer contour skips the search of the inner contours for this
                    // pair.
                    if (trim)
                    {
                        trim = false;
                        continue;
                    }
                    temp.Clear();
                    bool b = false;
                    // Inline holds several closed loops one after another; temp collects entries
                    // until an End entry closes a loop, which is then tested like the outline.
                    for (j = 0; j < Cam.Inline.Count; j++)
                    {
                        CamContour contour = Cam.Inline[j];
                        temp.Add(contour);
                        if (contour.End)
                        {
                            for (k = 0; k < temp.Count; k++)
                            {
                                CamContour tempOutline = temp[k];
                                // Wrapping within temp tests the closing edge of this single loop,
                                // not an edge into the next loop.
                                CamContour next_tempOutline = temp[(k + 1) % temp.Count];
                                if (tempOutline.niv != next_tempOutline.niv || tempOutline.niv != current_1.niv) continue;
                                double _x1 = tempOutline.X;
                                double _x2 = next_tempOutline.X;
                                double _y1 = tempOutline.niv == Niveau.AME || tempOutline.niv == Niveau.AME_ARRIERE ? tempOutline.Y : tempOutline.Z;
                                double _y2 = next_tempOutline.niv == Niveau.AME || next_tempOutline.niv == Niveau.AME_ARRIERE ? next_tempOutline.Y : next_tempOutline.Z;
                                if (System.Math.Abs(next_1.Radius) < 0.01)
                                {
                                    if (!TestSegment(_x1, _y1, _x2, _y2, x1, y1)) continue;
                                    if (!TestSegment(_x1, _y1, _x2, _y2, x2, y2)) continue;
                                    trim = true;
                                    if (next_1.End) Cam.Path.RemoveAt(i + 1);
                                    Cam.Path[i].End = true;
                                    b = true;
                                    break;
                                }
                                else
                                {
                                    double distance = System.Math.Sqrt(System.Math.Pow(_x1 - x2, 2) + System.Math.Pow(_y1 - y2, 2));
                                    double r = System.Math.Abs(next_1.Radius);
                                    if (System.Math.Abs(tempOutline.Radius - r) < VMacro.leadcut_pre && System.Math.Abs(distance - tempOutline.Radius) < VMacro.leadcut_pre)
                                    {
                                        trim = true;
                                        if (next_1.End) Cam.Path.RemoveAt(i + 1);
                                        Cam.Path[i].End = true;
                                        b = true;
                                        break;
                                    }
                                }
                            }
                            temp.Clear();
                            // b stops the scan at the first inner loop that matched; otherwise
                            // temp is cleared and the next loop is collected.
                            if (b)
                                break;

                        }
                    }
                    if (trim)
                    {
                        trim = false;
                    }
                }
            }
            // The counter gives each entry's position in its group, so an End entry at position 1
            // is a one-point group and is removed. Example with End flags T,F,T: the first entry
            // is removed and the scan restarts on F,T, which stays, since its End falls at
            // position 2.
            int nb_end_leadcut = 0;
            for (int j1 = 0; j1 < Cam.Path.Count; j1++)
            {
                nb_end_leadcut++;
                if (Cam.Path[j1].End && nb_end_leadcut == 1)
                {
                    Cam.Path.RemoveAt(j1);
                    // Setting j1 to -1 makes the loop increment restart the scan at index 0 on the
                    // shortened list.
                    j1 = -1;
                    nb_end_leadcut = 0;
                    continue;
                }
                if (Cam.Path[j1].End)
                    nb_end_leadcut = 0;
            }
        }

        /// <summary>
        /// Path is rebuilt level by level, visiting the level buckets in index order 1, 2, 0, 3.
        /// Within each level, every End-closed group is kept in order or reversed.
        /// </summary>
        private void OrdonneLeadCut(CCam Cam)
        {
            List<CamPath>[] outline_niv = new List<CamPath>[]
            {
                new List<CamPath>(),
                new List<CamPath>(),
                new List<CamPath>(),
                new List<CamPath>()
            };
            int[] k = new int[] { 1, 2, 0, 3 };
            List<CamPath> temp = new List<CamPath>();
            for (int j = 0; j < Cam.Path.Count; j++)
            {
                CamPath Path = Cam.Path[j];
                outline_niv[(int)Path.niv].Add(Path);
            }
            for (int j = 0; j < 4; j++)
            {
                List<CamPath> copy = new List<CamPath>();
                List<CamPath> list = new List<CamPath>();
                for (int i = 0; i < outline_niv[k[j]].Count; i++)
                {
                    CamPath cout = outline_niv[k[j]][i];
                    copy.Add(cout);
                    if (!cout.End) continue;
                    // Groups of the first two visited levels are kept when Z falls from first to
                    // last point; groups of the last two are kept when X does not fall. Other
                    // groups are reversed.
                    if ((copy[0].Z > copy[copy.Count - 1].Z && j <= 1) || (copy[0].X <= copy[copy.Count - 1].X && j > 1))
                    {
                        for (int m = 0; m < copy.Count; m++)
                        {
                            CamPath outlineGrouped = copy[m];
                            // End is rewritten, so only the last point emitted for the group
                            // carries it.
                            outlineGrouped.End = false;
                            if (m == copy.Count - 1)
                            {
                                outlineGrouped.End = true;
                            }
                            list.Add(outlineGrouped);
                        }
                    }
                    else
                    {
                        // When a group is reversed, each point's radius moves to the point before
                        // it, with its sign flipped, and the first point emitted gets zero.
                        // Example with radii r0, r1, r2: the output is point 2 with 0, point 1
                        // with -r2, point 0 with -r1.
                        double hp = 0;
                        for (int p = copy.Count - 1; p >= 0; p--)
                        {
                            CamPath outlineGrouped = copy[p];
                            outlineGrouped.End = false;
                            if (p == 0) outlineGrouped.End = true;
                            double rp = outlineGrouped.Radius;
                            outlineGrouped.Radius = hp;
                            hp = -rp;
                            // In reversed groups, chamfer codes at or above 65536 are lowered by
                            // 163840; both branches apply the same offset.
                            if ((int)outlineGrouped.Chamfer >= 98304)
                                outlineGrouped.Chamfer -= 163840;
                            else if ((int)outlineGrouped.Chamfer >= 65536)
                                outlineGrouped.Chamfer -= 163840;
                            list.Add(outlineGrouped);
                        }
                    }
                    // Entries after the last End of a level never reach list, so they are left out
                    // of the rebuilt Path.
                    copy.Clear();
                }
                for (int m = 0; m < list.Count; m++)
                {
                    temp.Add(list[m]);
                }
            }

            // Path is replaced by the concatenation, in visiting order, of the four level lists.
            Cam.Path.Clear();
            for (int i = 0; i < temp.Count; i++)
            {
                Cam.Path.Add(temp[i]);
            }

        }

        /// <summary>
        /// Appends every path to Scribing as a cut and leaves Path empty.
        /// </summary>
        private void LeadCut_Scribing(CCam Cam)
        {
            // Flagging the current last scribe as End closes its group, so the appended paths
            // cannot join it.
            if (Cam.Scribing.Count > 0) Cam.Scribing[Cam.Scribing.Count - 1].End = true;
            for (int i = 0; i < Cam.Path.Count; i++)
            {
                CamPath scribe = Cam.Path[i];
                // Type is set on the local value before it is added, so the entry stored in
                // Scribing carries Cut.
                scribe.Type = ScribingType.Cut;
                Cam.Scribing.Add(scribe);
            }
            Cam.Path.Clear();
        }

        /// <summary>
        /// Mirrors the part over its height hPrf, once per collection: AME and AME_ARRIERE trade
        /// places with Y mapped to -hPrf - Y, and AILE_SUP and AILE_INF trade places with Z
        /// negated. Applying it twice restores every coordinate, since -hPrf - (-hPrf - Y) = Y.
        /// </summary>
        private void SymX(CCam cam, double hPrf)
        {
            // hPrf is written into the head as text, formatted by ToString with the current
            // culture.
            cam.WriteHead(jm.fwd(88996), hPrf.ToString());
            int i;
            for (i = 0; i < cam.Outline.Count; i++)
            {
                CamContour outdown = cam.Outline[i];
                if (outdown.niv == Niveau.AME)
                {
                    outdown.niv = Niveau.AME_ARRIERE;
                    // Example with hPrf = 300: Y = -50 becomes -250 and Y = -250 becomes -50.
                    outdown.Y = -hPrf - outdown.Y;
                }
                else if (outdown.niv == Niveau.AILE_SUP)
                {
                    outdown.niv = Niveau.AILE_INF;
                    outdown.Z *= -1;
                }
                else if (outdown.niv == Niveau.AILE_INF)
                {
                    outdown.niv = Niveau.AILE_SUP;
                    outdown.Z *= -1;
                }
                else if (outdown.niv == Niveau.AME_ARRIERE)
                {
                    outdown.niv = Niveau.AME;
                    outdown.Y = -hPrf - outdown.Y;
                }
                // Each element is read, changed and stored back by index, so the change is kept
                // even when the element type is a value type.
                cam.Outline[i] = outdown;
            }
            for (i = 0; i < cam.Inline.Count; i++)
            {
                CamContour outdown = cam.Inline[i];
                if (outdown.niv == Niveau.AME)
                {
                    outdown.niv = Niveau.AME_ARRIERE;
                    outdown.Y = -hPrf - outdown.Y;
                }
                else if (outdown.niv == Niveau.AILE_SUP)
                {
                    outdown.niv = Niveau.AILE_INF;
                    outdown.Z *= -1;
                }
                else if (outdown.niv == Niveau.AILE_INF)
                {
                    outdown.niv = Niveau.AILE_SUP;
                    outdown.Z *= -1;
                }
                else if (outdown.niv == Niveau.AME_ARRIERE)
                {
                    outdown.niv = Niveau.AME;
                    outdown.Y = -hPrf - outdown.Y;
                }
                cam.Inline[i] = outdown;
            }

            for (i = 0; i < cam.Hole.Count; i++)
            {
                CamHole hole = cam.Hole[i];
                if (hole.niv == Niveau.AME)
                {
                    // Only P_POINTAGE holes move from AME to AME_ARRIERE; other AME holes keep
                    // their level but still get the mirrored Y. Holes on AME_ARRIERE always move
                    // to AME.
                    if (hole.Type == CamHoleType.P_POINTAGE)
                        hole.niv = Niveau.AME_ARRIERE;
                    hole.Y = -hPrf - hole.Y;
                }
                else if (hole.niv == Niveau.AILE_SUP)
                {
                    hole.niv = Niveau.AILE_INF;
                    hole.Z *= -1;
                    // The height reference of a flange hole swaps between Haut and Bas along with
                    // its level; other references stay as they are.
                    if (hole.Ref == PercageRef.Haut)
                        hole.Ref = PercageRef.Bas;
                    else if (hole.Ref == PercageRef.Bas)
                        hole.Ref = PercageRef.Haut;
                }
                else if (hole.niv == Niveau.AILE_INF)
                {
                    hole.niv = Niveau.AILE_SUP;
                    hole.Z *= -1;
                    if (hole.Ref == PercageRef.Haut)
                        hole.Ref = PercageRef.Bas;
                    else if (hole.Ref == PercageRef.Bas)
                        hole.Ref = PercageRef.Haut;
                }
                else if (hole.niv == Niveau.AME_ARRIERE)
                {
                    hole.niv = Niveau.AME;
                    hole.Y = -hPrf - hole.Y;
                }
                cam.Hole[i] = hole;
            }

            for (i = 0; i < cam.Path.Count; i++)
            {
                CamPath path = cam.Path[i];
                if (path.niv == Niveau.AME)
                {
                    path.niv = Niveau.AME_ARRIERE;
                    path.Y = -hPrf - path.Y;
                }
                else if (path.niv == Niveau.AILE_SUP)
                {
                    path.niv = Niveau.AILE_INF;
                    path.Z *= -1;
                }
                else if (path.niv == Niveau.AILE_INF)
                {
                    path.niv = Niveau.AILE_SUP;
                    path.Z *= -1;
                }
                else if (path.niv == Niveau.AME_ARRIERE)
                {
                    path.niv = Niveau.AME;
                    path.Y = -hPrf - path.Y;
                }
                cam.Path[i] = path;
            }

            for (i = 0; i < cam.Scribing.Count; i++)
            {
                CamPath scribe = cam.Scribing[i];
                if (scribe.niv == Niveau.AME)
                {
                    scribe.niv = Niveau.AME_ARRIERE;
                    scribe.Y = -hPrf - scribe.Y;
                }
                else if (scribe.niv == Niveau.AILE_SUP)
                {
                    scribe.niv = Niveau.AILE_INF;
                    scribe.Z *= -1;
                }
                else if (scribe.niv == Niveau.AILE_INF)
                {
                    scribe.niv = Niveau.AILE_SUP;
                    scribe.Z *= -1;
                }
                else if (scribe.niv == Niveau.AME_ARRIERE)
                {
                    scribe.niv = Niveau.AME;
                    scribe.Y = -hPrf - scribe.Y;
                }
                cam.Scribing[i] = scribe;
            }

            for (i = 0; i < cam.Milling.Count; i++)
            {
                CamPath mil = cam.Milling[i];
                if (mil.niv == Niveau.AME)
                {
                    mil.niv = Niveau.AME_ARRIERE;
                    mil.Y = -hPrf - mil.Y;
                }
                else if (mil.niv == Niveau.AILE_SUP)
                {
                    mil.niv = Niveau.AILE_INF;
                    mil.Z *= -1;
                }
                else if (mil.niv == Niveau.AILE_INF)
                {
                    mil.niv = Niveau.AILE_SUP;
                    mil.Z *= -1;
                }
                else if (mil.niv == Niveau.AME_ARRIERE)
                {
                    mil.niv = Niveau.AME;
                    mil.Y = -hPrf - mil.Y;
                }
                cam.Milling[i] = mil;
            }

            for (i = 0; i < cam.Mark.Count; i++)
            {
                CamMark marking = cam.Mark[i];
                if (marking.niv == Niveau.AME)
                {
                    marking.niv = Niveau.AME_ARRIERE;
                    marking.Y = -hPrf - marking.Y;
                    // Marks on the AME levels also have their angle negated; flange marks keep
                    // their angle and only have Z negated.
                    marking.Angle *= -1;
                }
                else if (marking.niv == Niveau.AILE_SUP)
                {
                    marking.niv = Niveau.AILE_INF;
                    marking.Z *= -1;
                }
                else if (marking.niv == Niveau.AILE_INF)
                {
                    marking.niv = Niveau.AILE_SUP;
                    marking.Z *= -1;
                }
                else if (marking.niv == Niveau.AME_ARRIERE)
                {
                    marking.niv = Niveau.AME;
                    marking.Y = -hPrf - marking.Y;
                    marking.Angle *= -1;
                }
                cam.Mark[i] = marking;
            }
        }
    }
}
