/*
 * Pairs a start and end contour point with an optional list of arc points between them, and
 * converts the pair to plain 2D or 3D geometry segments. The properties hand out the stored
 * objects themselves, so edits through them change the segment.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam
{
    [DebuggerDisplay("[{StartPoint.X}, {StartPoint.Y}, {StartPoint.Z}] [{EndPoint.X}, {EndPoint.Y}, {EndPoint.Z}]")]
    public class ContourSegment
    {
        public CamContour StartPoint { get { return startPoint; } }
        public CamContour EndPoint { get { return endPoint; } }
        public List<CamContour> ArcPoints { get { return arcPoints; } }

        /// <summary>
        /// Null start or end points throw at once, while arcPoints may stay null; the list
        /// reference is kept as given, not copied.
        /// </summary>
        public ContourSegment(CamContour startPoint, CamContour endPoint, List<CamContour> arcPoints = null)
        {
            if (startPoint == null)
            {
                throw new ArgumentNullException("startPoint");
            }
            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }
            this.startPoint = startPoint;
            this.arcPoints = arcPoints;
            this.endPoint = endPoint;
        }

        CamContour startPoint;

        CamContour endPoint;

        List<CamContour> arcPoints;

        /// <summary>
        /// Only the start and end coordinates are used, so arc points are dropped; the 2D form also
        /// discards Z.
        /// </summary>
        public Segment2D ToSegment2D()
        {
            var Start = new Point2D(startPoint.X, startPoint.Y);
            var End = new Point2D(endPoint.X, endPoint.Y);
            return new Segment2D(Start, End);
        }
        public Segment3D ToSegment3D()
        {
            var Start = new Point3D(startPoint.X, startPoint.Y, startPoint.Z);
            var End = new Point3D(endPoint.X, endPoint.Y, endPoint.Z);
            return new Segment3D(Start, End);
        }

    }
}
