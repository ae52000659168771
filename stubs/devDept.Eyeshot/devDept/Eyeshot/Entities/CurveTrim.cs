// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>The parameter of the point of a curve nearest a given point, which the stand-in's SubCurve shares.</summary>
    internal static class CurveTrim
    {
        /// <summary>
        /// Points from the start at every segmentLength along the curve, the end point last; arc length is summed
        /// over chords of a fine sampling of the domain.
        /// </summary>
        public static Point3D[] PointsByLength(Func<double, Point3D> pointAt, double low, double high, double segmentLength)
        {
            const int samples = 1024;
            var points = new System.Collections.Generic.List<Point3D> { pointAt(low) };
            double step = (high - low) / samples, walked = 0.0, next = segmentLength;
            Point3D previous = points[0];
            for (int i = 1; i <= samples && segmentLength > 0.0; i++)
            {
                double t = low + step * i;
                Point3D current = pointAt(t);
                double chord = previous.DistanceTo(current);
                while (walked + chord > next + 1e-9)
                {
                    double f = (next - walked) / chord;
                    points.Add(pointAt(t - step + step * f));
                    next += segmentLength;
                }
                walked += chord;
                previous = current;
            }
            points.Add(pointAt(high));
            return points.ToArray();
        }

        /// <summary>Samples the domain, then narrows the best sample's neighbourhood by golden-section search.</summary>
        public static double ClosestParam(Func<double, Point3D> pointAt, double low, double high, Point3D point)
        {
            const int samples = 256;
            double step = (high - low) / samples, best = low, bestDist = double.MaxValue;
            for (int i = 0; i <= samples; i++)
            {
                double t = low + step * i, d = pointAt(t).DistanceTo(point);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = t;
                }
            }
            double a = Math.Max(low, best - step), b = Math.Min(high, best + step);
            double g = (Math.Sqrt(5.0) - 1.0) / 2.0;
            for (int k = 0; k < 60; k++)
            {
                double c = b - g * (b - a), e = a + g * (b - a);
                if (pointAt(c).DistanceTo(point) < pointAt(e).DistanceTo(point))
                    b = e;
                else
                    a = c;
            }
            return (a + b) / 2.0;
        }
    }
}
