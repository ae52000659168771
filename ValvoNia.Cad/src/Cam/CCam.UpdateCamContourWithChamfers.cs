/*
 * Rebuilds the two contour lists, Outline and Inline, so that segments whose starting point
 * carries chamfer settings are shifted sideways and re-joined to their neighbours. For each level
 * 0 to 3, the points of a list whose niv equals that level are cut into parts at End flags, at the
 * list end, or where the level changes. A level with no chamfer is copied unchanged. Otherwise
 * every part of that level is polygonised and trimmed, its chamfered segments are offset by a
 * distance from the profile dimensions and the tangent of V0 degrees, clipped against nearby
 * segments, then cleaned and de-polygonised. The other list gets the same treatment with the
 * offset turned the opposite way, and both results replace their source lists at the end.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam.VMacroC;
namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// shrinkContour picks which list feeds the first pass. When true, Outline is processed
        /// into cLines and Inline into dLines. When false the two are swapped. Either way each
        /// result is written back to the list it was read from.
        /// </summary>
        public void UpdateCamContourWithChamfers(bool shrinkContour = true)
        {
            // approche 06/02/2024
            // boucle sur le contour inline ou outline pour les shrinkcontour test
            // niveau n1, n2, n3, n4
            // pour chaque niveau on cherche le premeir niveau ayant un moulinet 
            // puis on décrit les portions suivante en prolongeant les portions jusqu'au chanfrein suivant
            // une fois le chanfrein traité on reprend a l'identique sur le reste de la géometrie

            List<CamContour> cLines = new List<CamContour>();
            // cLines holds the first pass's output and dLines the second pass's output. Each level
            // appends to them in turn, so the final lists keep the points grouped level by level
            // in the order 0, 1, 2, 3.
            List<CamContour> dLines = new List<CamContour>();
            // i is compared with (int)niv of every point and cast to Niveau for the plane normal.
            // Only levels 0 to 3 are visited, so points whose niv casts outside that range never
            // reach cLines or dLines.
            for (int i = 0; i < 4; i++)
            {
                // listParts keeps a copy of every part of this level, chamfered or not. If a
                // chamfer turns up, the whole level is rebuilt from these copies.
                List<List<CamContour>> listParts = new List<List<CamContour>>();
                // chanfer becomes true once any point of this level has a positive V0 with chamfer
                // Type1, Type3, Type5 or Type6. It is not reset between parts, so a single
                // chamfered part sends the whole level through the offset path below.
                bool chanfer = false;
                // levelStart records where this level's output begins in cLines, so the parts
                // appended before a chamfer was seen can be taken out again.
                int levelStart = cLines.Count;
                List<CamContour> part = new List<CamContour>();
                // isPolygonised is set for each part after Polygonise and decides whether that
                // part is de-polygonised at the end.
                bool isPolygonised = false;

                // The first pass reads Outline when shrinking and Inline otherwise. The second
                // pass reads the opposite list.
                List<CamContour> c = Outline;
                if (shrinkContour == false) c = Inline;
                for (int j = 0; j < c.Count; j++)
                {
                    // The End flag is read before the level test, so it only closes a part when
                    // the point belongs to the current level.
                    bool end = c[j].End;
                    if ((int)c[j].niv == i)
                    {
                        if (c[j].V0 > 0.0)
                        {
                            switch (c[j].Chamfer)
                            {
                                case ContourChamfer.Type1:
                                case ContourChamfer.Type3:
                                case ContourChamfer.Type5:
                                case ContourChamfer.Type6: chanfer = true; break;
                            }
                        }

                        // Points are cloned, so every change made below leaves the source lists
                        // untouched until they are replaced at the end.
                        part.Add(c[j].Clone() as CamContour);

                        // A part closes at a point flagged End, at the last point of the list, or
                        // where the next point (wrapping to index 0) is on another level. Example:
                        // levels 0,0,1,0 give the level-0 parts [p0,p1] and [p3]; p3 closes only
                        // because it is the last point.
                        if (end || j == (c.Count - 1) || c[(j + 1) % c.Count].niv != c[j].niv)
                        {
                            // The last point of every part is forced to End, even when the part
                            // was closed by a level change.
                            part.Last().End = true;
                            // ToList stores an independent list, because part is cleared and
                            // reused for the next part.
                            listParts.Add(part.ToList());
                            // While no chamfer has been seen, finished parts go straight into
                            // cLines. A part closed after a chamfer was seen is not added, and the
                            // earlier ones are removed below.
                            if (chanfer == false)
                            {
                                // ajouter part à cLines

                                cLines.AddRange(part);
                            }
                            // Clearing does not affect the copy already stored in listParts.
                            part.Clear();
                        }
                    }


                }

                // listParts contient la découpe par niveau et contourend
                // écourter si nécesssaire



                if ((chanfer))
                {

                    // part still refers to the last list stored in listParts, which it holds as
                    // its own independent copy.
                    part.Clear();
                    // Everything this level appended is discarded, so the level is rebuilt from
                    // listParts in its original part order.
                    cLines.RemoveRange(levelStart, cLines.Count - levelStart);

                    // Each part is processed on its own, and its result is appended to cLines
                    // before the next part starts.
                    for (int p = 0; p < listParts.Count; p++)
                    {
                        part = listParts[p];
                        // Polygonise is called with 0.100d and may also change part through ref.
                        // Its result becomes the working point list.
                        List<CamContour> prepare = Polygonise(ref part, 0.100d);

                        // A result with more points than the input is taken to mean the part was
                        // polygonised, which later triggers De_Polygonisation.
                        isPolygonised = prepare.Count > part.Count;

                        // prepare is cleaned with a 0.0001 tolerance before being copied back into
                        // part.
                        CleanContour(prepare, 0.0001);

                        // part is refilled with clones of prepare, so the points edited below are
                        // new objects and not the ones in prepare.
                        part.Clear();
                        foreach (CamContour sw in prepare)
                        {
                            part.Add(sw.Clone() as CamContour);
                        }
                        prepare.Clear();

                        if (part.Count > 0)
                        {
                            // If the last point matches the first within 0.001 on X, Y and Z, that
                            // closing copy is dropped and the new last point becomes End. The test
                            // runs a second time, so up to two trailing copies are removed. The
                            // loop below already wraps from the last point to the first, so a
                            // duplicate would give a zero-length segment.
                            if ((Math.Abs(part[0].X - part[part.Count - 1].X) < 0.001 &&
                                 Math.Abs(part[0].Y - part[part.Count - 1].Y) < 0.001 &&
                                 Math.Abs(part[0].Z - part[part.Count - 1].Z) < 0.001))
                            {
                                part.RemoveAt(part.Count - 1);
                                part.Last().End = true;


                                if (part.Count > 0)
                                {
                                    if ((Math.Abs(part[0].X - part[part.Count - 1].X) < 0.001 &&
                                         Math.Abs(part[0].Y - part[part.Count - 1].Y) < 0.001 &&
                                         Math.Abs(part[0].Z - part[part.Count - 1].Z) < 0.001))
                                    {
                                        part.RemoveAt(part.Count - 1);
                                        part.Last().End = true;
                                    }
                                }
                            }

                        }

                        // The negated GetTrigo result decides, together with the level, which side
                        // the offset goes to.
                        bool clockWise = !GetTrigo(part);

                        // prate keeps a copy of point 0 taken before point 0 is moved. It is used
                        // to rebuild the closing segment, which wraps back onto point 0.
                        CamContour prate = null;
                        // pRed keeps a copy of the current point as it was before the previous
                        // segment moved it. This lets each segment be rebuilt from unmoved
                        // positions.
                        CamContour pRed = null;
                        // PartRemove queues points that a start or end corner cuts away. They are
                        // removed only after the scan, so the indices used during the loop stay
                        // valid.
                        List<CamContour> PartRemove = new List<CamContour>();

                        // Each point j starts the segment from part[j] to part[(j + 1) % Count],
                        // so the last point's segment closes onto point 0. Inserted points move j
                        // forward so the loop does not revisit them.
                        for (int j = 0; j < part.Count; j++)
                        {
                            CamContour pt1 = part[j];

                            #region Collect Values Chamfer

                            double parameter = 0, value = 0;
                            bool treat = false;


                            // Chamfer values are read only when V0 is positive. Type1 leaves value
                            // at 0, so after the level adjustment below it equals the full profile
                            // dimension.
                            if ((double)pt1.V0 > 0)
                            {
                                parameter = pt1.V0;

                                switch (pt1.Chamfer)
                                {
                                    case ContourChamfer.Type1:

                                        treat = true;
                                        break;

                                    case ContourChamfer.Type3:
                                        value = pt1.V2;
                                        treat = true;
                                        break;
                                    case ContourChamfer.Type5:
                                        value = pt1.V3;
                                        treat = true;
                                        break;
                                    case ContourChamfer.Type6:
                                        value = (pt1.V2 + pt1.V3);
                                        treat = true;
                                        break;
                                }

                                // value becomes what remains of the dimension. Levels 0 and 3 use
                                // Shape.A minus value. Levels 1 and 2 use Shape.E, or Shape.E1 at
                                // level 2 for Conformateur_3_Cotes_OPF. A negative result falls
                                // back to the full dimension. Example: A = 20 and Type3 with V2 =
                                // 5 gives 15, while V2 = 25 gives -5, which resets to 20.
                                if (i == 0 || i == 3)
                                {
                                    value = Shape.A - value;
                                    if (value < 0) value = Shape.A;
                                }
                                else if (i == 1 || i == 2)
                                {
                                    if (i == 2 &&
                                        Shape.Category == Profile_Category.Conformateur_3_Cotes_OPF)
                                    {
                                        value = Shape.E1 - value;
                                        if (value < 0) value = Shape.E1;
                                    }
                                    else
                                    {
                                        value = Shape.E - value;
                                        if (value < 0) value = Shape.E;
                                    }
                                }

                            }

                            #endregion




                            // Only points with a positive V0 and a handled chamfer type are
                            // offset. All other points just update prate and pRed in the else
                            // branch.
                            if (parameter > 0 && treat)
                            {
                                // rot and rot2 are opposite 90° turns about X. For levels 1 and 2
                                // the geometry is turned by rot before it is projected to 2D, and
                                // turned back by rot2 once the new segment is built.
                                Rotation3D rot = new Rotation3D(Vector3D.AxisX, Utility.DegreesToRadians(90));
                                Rotation3D rot2 = new Rotation3D(Vector3D.AxisX, Utility.DegreesToRadians(-90));

                                // The next point wraps to index 0 for the last segment.
                                CamContour pt2 = part[(j + 1) % part.Count];
                                Line3D line = new Line3D(pt1.ToPoint3D(), pt2.ToPoint3D());

                                // pt1 may already have been moved by the previous segment's end
                                // corner, so the line starts from pRed, the copy taken before that
                                // move.
                                if (pRed != null)
                                {
                                    line = new Line3D(pRed.ToPoint3D(), pt2.ToPoint3D()); // on constuit la droitr sur base des premier point 
                                }

                                if (pRed != null)
                                {
                                    // For the closing segment, point 0 may already have been
                                    // moved, so the line ends at prate, its unmoved copy.
                                    if (((j + 1) % part.Count) == 0)
                                    {

                                        if (prate != null)
                                        {
                                            line = new Line3D(pRed.ToPoint3D(), prate.ToPoint3D()); // on constuit la droitr sur base des premier point 
                                        }

                                    }
                                }

                                // The level's plane normal is turned together with the line for
                                // levels 1 and 2, so both are in the same frame.
                                Vector3D normal = Cam3DHelper.GetNormal(CamHelper.GetPlane((Niveau)i));
                                if (i == 1 || i == 2)
                                {
                                    line.Rotate(rot);
                                    normal.TransformBy(rot.Matrix);
                                }

                                // Turning the segment direction by 90° about the normal gives the
                                // in-plane perpendicular. The second pass uses -90°, so the two
                                // lists are pushed to opposite sides.
                                Vector3D vec = line.Direction;
                                Rotation3D rot3 = new Rotation3D(normal, Utility.DegreesToRadians(90));
                                vec.TransformBy(rot3.Matrix);


                                // The perpendicular is flipped for clockwise parts at levels 1 and
                                // 3, and for counter-clockwise parts at levels 0 and 2. Example: a
                                // clockwise part keeps the vector at level 0 but flips it at level
                                // 1.
                                if ((clockWise && (i == 3 || i == 1)) || (!clockWise && i != 3 && i != 1)) vec.Reverse();

                                // For these three categories the side is flipped once more. The
                                // second pass has no such flip.
                                if (Shape.Category == Profile_Category.Essential_contour || Shape.Category == Profile_Category.Essential_Contour ||
                                    Shape.Category == Profile_Category.Conformateur_Opf_C_Inv)// (Essential attente de remplacement dans macro)
                                {
                                    vec.Reverse();
                                }

                                // Offset distance = value × tan(V0 in degrees). Example: value 15
                                // with V0 = 45 gives 15, and with V0 = 30 gives about 8.66.
                                double d = (value * Math.Tan(Utility.DegreesToRadians(parameter)));

                                vec *= d;

                                // The whole segment is shifted. line2 is its 2D form, and its
                                // infinite line is what gets intersected with the neighbours.
                                line.Translate(vec);

                                Line2D line2 = line.GetLine2D();
                                Point2D arc = null;
                                // firstSegment limits the parallel test to the first neighbour
                                // examined in each scan.
                                bool firstSegment = true;

                                #region Start
                                // The start scan walks backward from the segment before j,
                                // wrapping from 0 to the last index, and gives up once it comes
                                // back to j. It looks for a neighbour whose line meets the offset
                                // line near that neighbour's end and near the offset segment's
                                // start.
                                for (int x = j - 1; x != j; x--)
                                {

                                    if (x < 0) x = part.Count - 1;
                                    if (x == j) break;

                                    CamContour test = part[x];
                                    CamContour test2 = part[(x + 1) % part.Count];

                                    Line3D line3 = new Line3D(test.ToPoint3D(), test2.ToPoint3D());
                                    if (i == 1 || i == 2)
                                        line3.Rotate(rot);                                      // ON POSE DANS LE BON PLAN  SIMPLIFICATION 3D TO 2 D
                                    Line2D line4 = line3.GetLine2D();                           // ON CASTE EN 2D POUR L'ENSERTION

                                    Point2D place = null;
                                    LineIntersectionType intersect2 = ValvoNia.Cad.Geometry.Geometry2D.Line2D.Intersection(line2, line4, out place); // ON RECUPERE LE POINT DINSERTION

                                    // If the first neighbour is parallel and
                                    // Vector2D.AreCoincident reports matching directions, the scan
                                    // stops with no start corner. The start-missing path below
                                    // then inserts a joining point instead.
                                    if (firstSegment && intersect2 == LineIntersectionType.Parallel &&
                                        Vector2D.AreCoincident(line2.Direction, line4.Direction, 0.0001)) break;
                                    firstSegment = false;

                                    // Only a single crossing point is considered, and only until a
                                    // start corner has been found.
                                    if ((intersect2 == LineIntersectionType.UniquePoint) && place != null && arc == null)
                                    {
                                        Segment2D d1 = new Segment2D(line2.StartPoint, line2.EndPoint);    //base depart chanfrein
                                        Segment2D d2 = new Segment2D(line4.StartPoint, line4.EndPoint);    //base suivante chanfrein
                                        // The crossing must lie on the neighbour within 0.01 or
                                        // past its end, but with a projected position below 2.
                                        if (place.IsOn(d2, 0.01) || place.GetRelativeProjectedPosition(d2) > 0.999999)
                                        {
                                            if (place.GetRelativeProjectedPosition(d2) < 2)
                                            {

                                                // Because && binds tighter than ||, the limit of 2
                                                // here applies only to the past-the-end case. A
                                                // crossing on the offset segment or before its start
                                                // is accepted without that limit.
                                                if ((place.IsOn(d1, 0.01) || place.GetRelativeProjectedPosition(d1) < 0.000001 ||
                                                    (place.GetRelativeProjectedPosition(d1) > 0.999999) && place.GetRelativeProjectedPosition(d1) < 2))
                                                {
                                                    arc = place.Clone() as Point2D;
                                                    // The points from the neighbour's end up to just
                                                    // before j are bypassed by the new corner, so they
                                                    // are queued for removal.
                                                    for (int k = x + 1; k < j; k++)
                                                    {
                                                        PartRemove.Add(part[k % part.Count]);
                                                    }
                                                    break;
                                                }
                                            }
                                        }

                                        // After a rejected crossing, the scan stops at a neighbour
                                        // whose start point has no chamfer. Across chamfered
                                        // points it keeps going back. Crossings that are not
                                        // single points never stop it.
                                        if (test.Chamfer == ContourChamfer.None) break;
                                    }
                                }

                                #endregion

                                #region End

                                Point2D arc2 = null;
                                firstSegment = true;
                                // The end scan mirrors the start scan, walking forward from j + 1
                                // with wrap until it meets j again.
                                for (int x = j + 1; x != j; x++)
                                {

                                    if (x >= part.Count) x = 0;
                                    if (x == j) break;

                                    CamContour test = part[x];
                                    CamContour test2 = part[(x + 1) % part.Count];

                                    Line3D line3 = new Line3D(test.ToPoint3D(), test2.ToPoint3D());
                                    if (i == 1 || i == 2)
                                        line3.Rotate(rot);
                                    Line2D line4 = line3.GetLine2D();

                                    Point2D place = null;
                                    LineIntersectionType intersect2 = ValvoNia.Cad.Geometry.Geometry2D.Line2D.Intersection(line2, line4, out place);

                                    // As in the start scan, a parallel neighbour with coinciding
                                    // direction ends the search at once, leaving the end corner
                                    // missing.
                                    if (firstSegment && intersect2 == LineIntersectionType.Parallel &&
                                        Vector2D.AreCoincident(line2.Direction, line4.Direction, 0.0001)) break;
                                    firstSegment = false;

                                    if (intersect2 == LineIntersectionType.UniquePoint && place != null && arc2 == null)
                                    {
                                        Segment2D d1 = new Segment2D(line2.StartPoint, line2.EndPoint);  //base depart chanfrein
                                        Segment2D d2 = new Segment2D(line4.StartPoint, line4.EndPoint);  //base suivante chanfrein
                                        // Accepted when the crossing lies on the neighbour or
                                        // before its start, and on the offset segment or past its
                                        // end.
                                        if (place.IsOn(d2, 0.01) || place.GetRelativeProjectedPosition(d2) < 0.000001)
                                        {
                                            if (place.IsOn(d1, 0.01) || (place.GetRelativeProjectedPosition(d1) > 0.999999))
                                            {
                                                arc2 = place.Clone() as Point2D;
                                                // The points from j+2 up to x are cut off by the new
                                                // end corner and queued for removal.
                                                for (int k = j + 2; k < x + 1; k++)
                                                {
                                                    PartRemove.Add(part[k % part.Count]);
                                                }
                                                break;
                                            }
                                        }

                                        // After a rejected crossing, the scan stops at a neighbour
                                        // whose end point has no chamfer.
                                        if (test2.Chamfer == ContourChamfer.None) break;
                                    }
                                }

                                #endregion

                                // The missing flags are taken before line2's endpoints are
                                // replaced by the corners.
                                bool startMissing = arc == null;
                                bool endMissing = arc2 == null;
                                // The original direction is saved so that, if the new corners flip
                                // the segment, line2 can be reversed back to its first
                                // orientation.
                                Vector2D direction = new Vector2D(line2.EndPoint - line2.StartPoint);
                                if (arc != null) line2.StartPoint = arc;
                                if (arc2 != null) line2.EndPoint = arc2;
                                if (Vector2D.AreColinear(direction, line2.Direction, 0.0001) &&
                                    Vector2D.AreOpposite(direction, line2.Direction, 0.0001))
                                {
                                    line2.Reverse();
                                }

                                // The 2D segment is lifted back to 3D using the Z of the offset
                                // line's endpoints, then turned back for levels 1 and 2.
                                line = new Line3D(line2.StartPoint.ToPoint3D(line.StartPoint.Z), line2.EndPoint.ToPoint3D(line.EndPoint.Z));
                                if (i == 1 || i == 2)
                                    line.Rotate(rot2);

                                // With no start corner, point j stays where it is and loses its
                                // chamfer data. A copy placed at the offset start is inserted
                                // after it. The copy is cloned before the data is cleared, so it
                                // keeps the chamfer settings, but j++ steps past it so it is never
                                // offset again.
                                if (startMissing)
                                {
                                    CamContour startPoint = pt1.Clone() as CamContour;
                                    part[j].Chamfer = ContourChamfer.None;
                                    part[j].V0 = 0;
                                    part[j].V1 = 0;
                                    part[j].V2 = 0;
                                    part[j].V3 = 0;

                                    startPoint.X = line.StartPoint.X;
                                    startPoint.Y = line.StartPoint.Y;
                                    startPoint.Z = line.StartPoint.Z;
                                    part.Insert(j + 1, startPoint);
                                    j++;
                                }
                                else
                                {
                                    // With a start corner, point j is moved onto it. When j is 0,
                                    // prate first keeps the unmoved copy needed for the closing
                                    // segment.
                                    if (j == 0) prate = part[j].Clone() as CamContour;

                                    part[j].X = line.StartPoint.X;
                                    part[j].Y = line.StartPoint.Y;
                                    part[j].Z = line.StartPoint.Z;
                                }

                                // With no end corner, a copy of pt2 at the offset end is inserted
                                // after the current position, so the path goes back to the
                                // untouched pt2. If a start point was inserted, this copy lands
                                // after it.
                                if (endMissing)
                                {
                                    CamContour endPoint = pt2.Clone() as CamContour;
                                    endPoint.X = line.EndPoint.X;
                                    endPoint.Y = line.EndPoint.Y;
                                    endPoint.Z = line.EndPoint.Z;
                                    part.Insert(j + 1, endPoint);
                                    j++;
                                }
                                else
                                {
                                    // With an end corner, the next point is moved onto it, and
                                    // pRed keeps its unmoved copy so the next segment is built
                                    // from where that point really was.
                                    pRed = part[(j + 1) % part.Count].Clone() as CamContour;

                                    part[(j + 1) % part.Count].X = line.EndPoint.X;
                                    part[(j + 1) % part.Count].Y = line.EndPoint.Y;
                                    part[(j + 1) % part.Count].Z = line.EndPoint.Z;
                                }
                            }
                            else
                            {
                                // Unchamfered points still record prate and pRed, so a following
                                // chamfered segment starts from the real point.
                                if (j == 0) prate = part[j].Clone() as CamContour;
                                pRed = part[(j + 1) % part.Count].Clone() as CamContour;
                            }
                        }

                        // Of the queued points, only those whose chamfer is None are removed by
                        // List.Remove. Chamfered points inside a cut range stay.
                        if (PartRemove != null && PartRemove.Count > 0)
                        {
                            for (int i2 = 0; i2 < PartRemove.Count; i2++)
                            {
                                if (PartRemove[i2].Chamfer == ContourChamfer.None)
                                {
                                    part.Remove(PartRemove[i2]);
                                }
                            }
                        }

                        // Insertions and removals can move the End flag, so it is reset to sit
                        // only on the last point.
                        for (int i2 = 0; i2 < part.Count; i2++)
                        {
                            if (i2 == (part.Count - 1)) part[i2].End = true;
                            else part[i2].End = false;
                        }
                        if (part.Count > 0)
                        {
                            // The rebuilt part is cleaned again. If it was polygonised,
                            // CAnalyse.De_Polygonisation is applied with the arguments 6, false,
                            // the category and 3.
                            CleanContour(part, 0.0001);
                            if (isPolygonised)
                            {
                                new ValvoNia.Cad.Cam.VMacroC.CAnalyse().De_Polygonisation(part, 6, false, Shape.Category, 3);
                            }
                        }

                        // Each rebuilt part is appended in listParts order, taking the place of
                        // the output removed at levelStart.
                        cLines.AddRange(part);

                    }

                }


                // The second pass runs on the other list only when that list has points.
                if ((shrinkContour == true && Inline != null && Inline.Count > 0) || (shrinkContour == false && Outline.Count > 0))
                {

                    #region Reverse
                    // This splitting repeats the first pass, with reverseStart marking this
                    // level's output in dLines.
                    List<List<CamContour>> listParts1 = new List<List<CamContour>>();
                    // chanfer is reused here; the first pass no longer needs its value.
                    chanfer = false;
                    int reverseStart = dLines.Count;
                    part = new List<CamContour>();

                    List<CamContour> d = Inline;
                    if (shrinkContour == false) d = Outline;
                    for (int j = 0; j < d.Count; j++)
                    {
                        bool end = d[j].End;
                        if ((int)d[j].niv == i)
                        {

                            if (d[j].V0 > 0.0)
                            {
                                switch (d[j].Chamfer)
                                {
                                    case ContourChamfer.Type1:
                                    case ContourChamfer.Type3:
                                    case ContourChamfer.Type5:
                                    case ContourChamfer.Type6: chanfer = true; break;
                                }
                            }

                            part.Add(d[j].Clone() as CamContour);

                            // Parts close on the same three conditions as in the first pass, and
                            // End is forced on their last point.
                            if (end || j == (d.Count - 1) || d[(j + 1) % d.Count].niv != d[j].niv)
                            {
                                part.Last().End = true;
                                listParts1.Add(part.ToList());
                                if (chanfer == false)
                                {
                                    // ajouter part à dLines

                                    dLines.AddRange(part);
                                }

                                part.Clear();
                            }
                        }
                    }

                    #endregion

                    // As before, a chamfer anywhere in the level discards this level's directly
                    // added parts and rebuilds them all.
                    if ((chanfer))
                    {
                        part.Clear();
                        dLines.RemoveRange(reverseStart, dLines.Count - reverseStart);

                        for (int pd = 0; pd < listParts1.Count; pd++)
                        {
                            // Unlike the first pass, each part is checked again for its own
                            // chamfer. A part without one skips the offset and is appended
                            // unchanged apart from its End flag.
                            chanfer = false;
                            part = listParts1[pd];

                            // The same V0 and chamfer-type test as the splitting decides whether
                            // this part needs the offset.
                            for (int j = 0; j < part.Count; j++)
                            {
                                if (part[j].V0 > 0.0)
                                {
                                    switch (part[j].Chamfer)
                                    {
                                        case ContourChamfer.Type1:
                                        case ContourChamfer.Type3:
                                        case ContourChamfer.Type5:
                                        case ContourChamfer.Type6: chanfer = true; break;
                                    }
                                }
                            }

                            if (chanfer)
                            {
                                // The part is polygonised with the same 0.100d argument, and its
                                // result is copied back into part as fresh clones.
                                List<CamContour> prepare = Polygonise(ref part, 0.100d);

                                isPolygonised = prepare.Count > part.Count;

                                part.Clear();
                                foreach (CamContour sw in prepare)
                                {
                                    part.Add(sw.Clone() as CamContour);
                                }
                                prepare.Clear();

                                if (part.Count > 0)
                                {
                                    // The same removal of up to two trailing points that repeat
                                    // the first point within 0.001 is applied here.
                                    if ((Math.Abs(part[0].X - part[part.Count - 1].X) < 0.001 &&
                                         Math.Abs(part[0].Y - part[part.Count - 1].Y) < 0.001 &&
                                         Math.Abs(part[0].Z - part[part.Count - 1].Z) < 0.001))
                                    {
                                        part.RemoveAt(part.Count - 1);
                                        part.Last().End = true;


                                        if (part.Count > 0)
                                        {
                                            if ((Math.Abs(part[0].X - part[part.Count - 1].X) < 0.001 &&
                                                 Math.Abs(part[0].Y - part[part.Count - 1].Y) < 0.001 &&
                                                 Math.Abs(part[0].Z - part[part.Count - 1].Z) < 0.001))
                                            {
                                                part.RemoveAt(part.Count - 1);
                                                part.Last().End = true;
                                            }
                                        }
                                    }

                                }

                                // Orientation is taken from the trimmed part, as in the first
                                // pass.
                                bool clockWise = !GetTrigo(part);

                                CamContour prate = null;
                                CamContour pRed = null;

                                for (int j = 0; j < part.Count; j++)
                                {
                                    CamContour pt1 = part[j];

                                    #region Collect Values Chamfer

                                    double parameter = 0, value = 0;
                                    bool treat = false;


                                    // The value is reduced by the same per-level rules as the
                                    // first pass, so both lists use equal distances for the same
                                    // chamfer data.
                                    if ((double)pt1.V0 > 0)
                                    {
                                        parameter = pt1.V0;

                                        switch (pt1.Chamfer)
                                        {
                                            case ContourChamfer.Type1:

                                                treat = true;
                                                break;

                                            case ContourChamfer.Type3:
                                                value = pt1.V2;
                                                treat = true;
                                                break;
                                            case ContourChamfer.Type5:
                                                value = pt1.V3;
                                                treat = true;
                                                break;
                                            case ContourChamfer.Type6:
                                                value = (pt1.V2 + pt1.V3);
                                                treat = true;
                                                break;
                                        }

                                        if (i == 0 || i == 3)
                                        {
                                            value = Shape.A - value;
                                            if (value < 0) value = Shape.A;
                                        }
                                        else if (i == 1 || i == 2)
                                        {
                                            if (i == 2 &&
                                                Shape.Category == Profile_Category.Conformateur_3_Cotes_OPF)
                                            {
                                                value = Shape.E1 - value;
                                                if (value < 0) value = Shape.E1;
                                            }
                                            else
                                            {
                                                value = Shape.E - value;
                                                if (value < 0) value = Shape.E;
                                            }
                                        }

                                    }

                                    #endregion




                                    if (parameter > 0 && treat)
                                    {
                                        Rotation3D rot = new Rotation3D(Vector3D.AxisX, Utility.DegreesToRadians(90));
                                        Rotation3D rot2 = new Rotation3D(Vector3D.AxisX, Utility.DegreesToRadians(-90));

                                        CamContour pt2 = part[(j + 1) % part.Count];
                                        Line3D line = new Line3D(pt1.ToPoint3D(), pt2.ToPoint3D());

                                        if (pRed != null)
                                        {
                                            line = new Line3D(pRed.ToPoint3D(), pt2.ToPoint3D()); // on constuit la droitr sur base des premier point 
                                        }

                                        if (pRed != null)
                                        {
                                            if (((j + 1) % part.Count) == 0)
                                            {

                                                if (prate != null)
                                                {
                                                    line = new Line3D(pRed.ToPoint3D(), prate.ToPoint3D()); // on constuit la droitr sur base des premier point 
                                                }

                                            }
                                        }

                                        Vector3D normal = Cam3DHelper.GetNormal(CamHelper.GetPlane((Niveau)i));
                                        if (i == 1 || i == 2)
                                        {
                                            line.Rotate(rot);
                                            normal.TransformBy(rot.Matrix);
                                        }

                                        Vector3D vec = line.Direction;
                                        // The -90° turn pushes these segments to the side opposite
                                        // the first pass. The category flip used there is not
                                        // applied here.
                                        Rotation3D rot3 = new Rotation3D(normal, Utility.DegreesToRadians(-90));
                                        vec.TransformBy(rot3.Matrix);

                                        if ((clockWise && (i == 3 || i == 1)) || (!clockWise && i != 3 && i != 1)) vec.Reverse();

                                        // Same distance formula: value × tan(V0 degrees).
                                        double dpr = (value * Math.Tan(Utility.DegreesToRadians(parameter)));

                                        vec *= dpr;

                                        line.Translate(vec);
                                        Line2D line2 = line.GetLine2D();

                                        Point2D arc = null;

                                        #region Start
                                        // This start scan has no parallel early stop and no
                                        // chamfer-based stop. It runs until a crossing is accepted
                                        // or it returns to j, and it queues no points for removal.
                                        for (int x = j - 1; x != j; x--)
                                        {

                                            if (x < 0) x = part.Count - 1;
                                            if (x == j) break;

                                            CamContour test = part[x];
                                            CamContour test2 = part[(x + 1) % part.Count];

                                            Line3D line3 = new Line3D(test.ToPoint3D(), test2.ToPoint3D());
                                            if (i == 1 || i == 2)
                                                line3.Rotate(rot);
                                            Line2D line4 = line3.GetLine2D();

                                            Point2D place = null;
                                            LineIntersectionType intersect2 = ValvoNia.Cad.Geometry.Geometry2D.Line2D.Intersection(line2, line4, out place);

                                            if (intersect2 == LineIntersectionType.UniquePoint && place != null && arc == null)
                                            {
                                                Segment2D d1 = new Segment2D(line2.StartPoint, line2.EndPoint);
                                                Segment2D d2 = new Segment2D(line4.StartPoint, line4.EndPoint);
                                                if (place.IsOn(d2, 0.01) || place.GetRelativeProjectedPosition(d2) > 0.999999)
                                                {
                                                    // Only crossings on the offset segment or before its
                                                    // start are accepted. There is no past-the-end case
                                                    // here.
                                                    if (place.IsOn(d1, 0.01) || place.GetRelativeProjectedPosition(d1) < 0.000001)
                                                    {
                                                        arc = place.Clone() as Point2D;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        #endregion

                                        #region End
                                        Point2D arc2 = null;
                                        // The end scan likewise runs until a crossing is accepted
                                        // or it comes back to j.
                                        for (int x = j + 1; x != j; x++)
                                        {

                                            if (x >= part.Count) x = 0;
                                            if (x == j) break;

                                            CamContour test = part[x];
                                            CamContour test2 = part[(x + 1) % part.Count];

                                            Line3D line3 = new Line3D(test.ToPoint3D(), test2.ToPoint3D());
                                            if (i == 1 || i == 2)
                                                line3.Rotate(rot);
                                            Line2D line4 = line3.GetLine2D();

                                            Point2D place = null;
                                            LineIntersectionType intersect2 = ValvoNia.Cad.Geometry.Geometry2D.Line2D.Intersection(line2, line4, out place);

                                            if (intersect2 == LineIntersectionType.UniquePoint && place != null && arc2 == null)
                                            {

                                                Segment2D d1 = new Segment2D(line2.StartPoint, line2.EndPoint);

                                                Segment2D d2 = new Segment2D(line4.StartPoint, line4.EndPoint);
                                                if (place.IsOn(d2, 0.01) || place.GetRelativeProjectedPosition(d2) < 0.000001)
                                                {
                                                    if (place.IsOn(d1, 0.01) || (place.GetRelativeProjectedPosition(d1) > 0.999999))
                                                    {
                                                        arc2 = place.Clone() as Point2D;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        #endregion

                                        // The same direction check keeps the trimmed segment
                                        // pointing the way it did before the corners were applied.
                                        Vector2D direction = new Vector2D(line2.EndPoint - line2.StartPoint);
                                        if (arc != null) line2.StartPoint = arc;
                                        if (arc2 != null) line2.EndPoint = arc2;
                                        if (Vector2D.AreColinear(direction, line2.Direction, 0.0001) &&
                                            Vector2D.AreOpposite(direction, line2.Direction, 0.0001))
                                        {
                                            line2.Reverse();
                                        }

                                        line = new Line3D(line2.StartPoint.ToPoint3D(line.StartPoint.Z), line2.EndPoint.ToPoint3D(line.EndPoint.Z));

                                        if (i == 1 || i == 2) line.Rotate(rot2);

                                        // The offset segment is always written into point j and
                                        // the next point. When no corners are found, these are
                                        // simply the shifted endpoints, and no joining points are
                                        // inserted.
                                        if (j == 0) prate = part[j].Clone() as CamContour;

                                        part[j].X = line.StartPoint.X;
                                        part[j].Y = line.StartPoint.Y;
                                        part[j].Z = line.StartPoint.Z;

                                        // pRed keeps the next point's unmoved copy before that
                                        // point is moved onto the segment end.
                                        pRed = part[(j + 1) % part.Count].Clone() as CamContour;

                                        part[(j + 1) % part.Count].X = line.EndPoint.X;
                                        part[(j + 1) % part.Count].Y = line.EndPoint.Y;
                                        part[(j + 1) % part.Count].Z = line.EndPoint.Z;
                                    }
                                    else
                                    {
                                        if (j == 0) prate = part[j].Clone() as CamContour;
                                        pRed = part[(j + 1) % part.Count].Clone() as CamContour;
                                    }
                                }
                            }

                            // Only the last point's End is set here; the other flags stay as they
                            // were cloned. De_Polygonisation runs when isPolygonised is set.
                            if (part != null && part.Count > 0)
                            {
                                part[part.Count - 1].End = true;
                                if (isPolygonised)
                                {
                                    new ValvoNia.Cad.Cam.VMacroC.CAnalyse().De_Polygonisation(part, 6, false, Shape.Category, 3);
                                }
                            }
                            dLines.AddRange(part);
                        }
                    }

                }
            }

            // Each result replaces the list it was read from, and only when it is non-empty. A
            // list with no points at levels 0 to 3 therefore keeps its old contents.
            if (shrinkContour)
            {
                if (cLines != null && cLines.Count > 0)
                {
                    Outline.Clear();
                    Outline.AddRange(cLines);
                }

                if (dLines != null && dLines.Count > 0)
                {
                    Inline.Clear();
                    Inline.AddRange(dLines);
                }
            }
            else
            {
                if (cLines != null && cLines.Count > 0)
                {
                    Inline.Clear();
                    Inline.AddRange(cLines);
                }

                if (dLines != null && dLines.Count > 0)
                {
                    Outline.Clear();
                    Outline.AddRange(dLines);
                }
            }
        }
    }
}
