/*
 * Holds contour segments as a closed ring and walks it by object identity: the segment after the
 * last is the first, and point lookups compare references, not coordinates. Check drops null
 * entries and inserts straight links wherever a segment's end object is not the next segment's
 * start object. GetNextpoint and GetPreviouspoint return clones, while SetOffset and GetPoint
 * change the stored points in place. RemoveNull or Check should run first when nulls may be
 * present, since SetOffset, GetPreviouspoint and GetPoint read members without null checks.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using System.Linq;


namespace ValvoNia.Cad.Cam
{
    public class ContourSegmentCollection
    {


        /// <summary>
        /// The array is kept as given, not copied, until RemoveNull or Check replace it.
        /// </summary>
        public ContourSegmentCollection(ContourSegment[] contourSegment)
        {
            contourSegments = contourSegment;
        }

        ContourSegment[] contourSegments;

        /// <summary>
        /// Wraps from last to first, so a one-segment ring returns that segment itself; an unknown
        /// segment gives null.
        /// </summary>
        public ContourSegment GetNextSegment(ContourSegment segment)
        {
            for (int i = 0; i < contourSegments.Length; i++)
            {
                if (contourSegments[i] == segment)
                {
                    if (i + 1 < contourSegments.Length)
                    {
                        return contourSegments[i + 1];
                    }
                    else
                    {
                        return contourSegments[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Shifts each start point and arc point object in place, so every other holder of those
        /// objects sees the move.
        /// </summary>
        public void SetOffset(double deltaX, double deltaY, double deltaZ)
        {
            for (int i = 0; i < contourSegments.Length; i++)
            {
                var contourSegment = contourSegments[i];

                contourSegment.StartPoint.X += deltaX;
                contourSegment.StartPoint.Y += deltaY;
                contourSegment.StartPoint.Z += deltaZ;

                if (contourSegment.ArcPoints != null)
                {
                    foreach (var item in contourSegment.ArcPoints)
                    {
                        item.X += deltaX;
                        item.Y += deltaY;
                        item.Z += deltaZ;
                    }
                }
            }
        }




        /// <summary>
        /// For segments A(s0→e0, arcs [a0]) and B(s1→e1, no arcs): s0 gives a copy of a0, a0
        /// (radius above zero) gives e0, and e0 gives e1 because B has no arc points. Unknown
        /// points give null.
        /// </summary>
        public CamContour GetNextpoint(CamContour camContour)
        {
            for (int i = 0; i < contourSegments.Length; i++)
            {
                ContourSegment contourSegment = contourSegments[i];

                // A positive radius makes the point match only a segment's first arc point.
                if (camContour.Radius > 0)
                {
                    if (contourSegment == null || contourSegment.ArcPoints == null || contourSegment.ArcPoints.Count == 0 || contourSegment.ArcPoints.First() != camContour)
                        continue;

                    return contourSegment.EndPoint.Clone() as CamContour;

                }
                else
                {
                    if (contourSegment.StartPoint == camContour)
                    {
                        if (contourSegment.ArcPoints != null && contourSegment.ArcPoints.Count > 0)
                        {
                            return contourSegment.ArcPoints.First().Clone() as CamContour;
                        }
                        return contourSegment.EndPoint.Clone() as CamContour;
                    }
                    if (contourSegment.EndPoint == camContour)
                    {
                        ContourSegment endPointNextsegment;


                        if (i == contourSegments.Length - 1)
                        {
                            endPointNextsegment = contourSegments[0];
                        }
                        else
                        {
                            endPointNextsegment = contourSegments[i + 1];
                        }

                        // The next segment's first arc point is returned when it has any;
                        // otherwise its end point is used.
                        if (endPointNextsegment.ArcPoints != null && endPointNextsegment.ArcPoints.Count > 0)
                        {
                            return endPointNextsegment.ArcPoints.First().Clone() as CamContour;
                        }
                        return endPointNextsegment.EndPoint.Clone() as CamContour;

                    }
                }
            }

            return null;
        }

        /// <summary>
        /// An end point steps back to its own segment's start, while a start point steps to the
        /// previous segment's start, wrapping from first to last, so that segment's arc points are
        /// skipped.
        /// </summary>
        public CamContour GetPreviouspoint(CamContour camContour)
        {
            for (int i = 0; i < contourSegments.Length; i++)
            {
                if (contourSegments[i].EndPoint == camContour)
                {
                    return contourSegments[i].StartPoint.Clone() as CamContour;
                }
                if (contourSegments[i].StartPoint == camContour)
                {
                    ContourSegment previousSegment;
                    if (i == 0)
                    {
                        previousSegment = contourSegments[contourSegments.Length - 1];
                    }
                    else
                    {
                        previousSegment = contourSegments[i - 1];
                    }
                    return previousSegment.StartPoint.Clone() as CamContour;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects each start point and its arc points; an end point is added only for the last
        /// segment and only when its ArcPoints list is not null. For A(s0, arcs [a0]) then B(s1,
        /// null arcs) the result is [s0, a0, s1], with only s1 flagged End.
        /// </summary>
        public CamContour[] GetPoint()
        {
            List<CamContour> bradavanContour = new List<CamContour>();
            for (int i = 0; i < contourSegments.Length; i++)
            {
                var segment = contourSegments[i];
                bradavanContour.Add(segment.StartPoint);
                if (segment.ArcPoints != null)
                {
                    foreach (var item in segment.ArcPoints)
                    {
                        bradavanContour.Add(item);
                    }
                    if (i == contourSegments.Length - 1)
                    {
                        bradavanContour.Add(segment.EndPoint);
                    }
                }
            }
            if (bradavanContour.Count > 0)
            {
                bradavanContour.ForEach(p => p.End = false);
                bradavanContour.Last().End = true;
            }
            return bradavanContour.ToArray();
        }

        public void RemoveNull()
        {
            List<ContourSegment> contourSegments = new List<ContourSegment>();
            for (int i = 0; i < this.contourSegments.Length; i++)
            {
                if (this.contourSegments[i] != null)
                {
                    contourSegments.Add(this.contourSegments[i]);
                }
            }
            this.contourSegments = contourSegments.ToArray();
        }
        /// <summary>
        /// Each inserted link is a straight segment from an end object to the next start object.
        /// For [A(p→q), B(r→s)] with distinct objects, the result is [A, q→r, B, s→p], closing the
        /// ring.
        /// </summary>
        public void Check()
        {
            RemoveNull();
            List<ContourSegment> contourSegments = new List<ContourSegment>();
            for (int i = 0; i < this.contourSegments.Length; i++)
            {
                contourSegments.Add(this.contourSegments[i]);
                if (this.contourSegments[i].EndPoint != GetNextSegment(this.contourSegments[i]).StartPoint)
                {
                    contourSegments.Add(new ContourSegment(this.contourSegments[i].EndPoint, GetNextSegment(this.contourSegments[i]).StartPoint));
                }
            }
            this.contourSegments = contourSegments.ToArray();
        }
    }
}
