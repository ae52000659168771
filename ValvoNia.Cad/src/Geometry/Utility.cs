/*
 * Static numeric and geometric helpers. They convert angles between degrees and radians, for
 * single values and for intervals. They also give sign and hypotenuse routines, a test for whether
 * a set of 2D or 3D curves forms a full circle, angle folding, conversion of a precision into a
 * digit count or a power of ten, and an inclusive integer range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry
{
    public static class Utility
    {
        public static double DegreesToRadians(double degrees)
        {
            // Multiplies by pi/180, so 180 gives pi and 90 gives pi/2.
            return Math.PI * degrees / 180.0;
        }
        /// <summary>
        /// interval in degrees to interval in radians
        /// </summary>
        /// <param name="interval">interval in degrees</param>
        /// <returns>interval in radians</returns>
        public static AngleInRadiansInterval DegreesToRadians(AngleInDegreesInterval interval)
        {
            // Each bound is converted on its own, so the interval keeps its order and direction.
            double T0 = DegreesToRadians(interval.T0);
            double T1 = DegreesToRadians(interval.T1);

            return new AngleInRadiansInterval(T0, T1);
        }
        public static double RadiansToDegrees(double radians)
        {
            return radians * (180.0 / Math.PI);
        }

        /// <summary>
        /// interval in radians to interval in degreees
        /// </summary>
        /// <param name="interval">interval in radians</param>
        /// <returns>interval in degrees</returns>
        public static AngleInDegreesInterval RadiansToDegrees(AngleInRadiansInterval interval)
        {
            double T0 = RadiansToDegrees(interval.T0);
            double T1 = RadiansToDegrees(interval.T1);

            return new AngleInDegreesInterval(T0, T1);
        }

        /// <summary>
        /// Returns the magnitude of a with the sign of b, where b equal to zero counts as positive:
        /// Sign(3, -0.5) is -3 and Sign(-3, 0) is 3.
        /// </summary>
        public static double Sign(double a, double b)
        {
            if (b >= 0.0)
            {
                return Math.Abs(a);
            }
            else
            {
                return -Math.Abs(a);
            }
        }

        // Computes sqrt(a^2 + b^2) without destructive underflow or overflow. 
        public static double Pythag(double a, double b)
        {
            // Dividing by the larger magnitude keeps the squared ratio at most 1: for a = 3 and b
            // = 4 it computes 4 * sqrt(1 + 0.5625) = 5; when both are zero it returns 0 instead of
            // dividing 0 by 0.
            double absa = Math.Abs(a);
            double absb = Math.Abs(b);
            if (absa > absb)
                return absa * Math.Sqrt(1.0 + Math.Pow(absb / absa, 2.0));
            else if (absb != 0.0)
                return absb * Math.Sqrt(1.0 + Math.Pow(absa / absb, 2.0));
            else
                return 0.0;
        }

        public static Sign GetSign(double a)
        {
            // Zero counts as Positive; NaN fails the comparison and gives Negative.
            return (a >= 0) ? global::ValvoNia.Cad.Geometry.Sign.Positive : global::ValvoNia.Cad.Geometry.Sign.Negative;
        }

        public static bool IsCircle(List<ICurve2D> curvesList, double precision = 1e-6)
        {
            // Converts each 2D curve to 3D and applies the 3D test with the same precision; a null
            // list throws inside Select.
            List<ICurve3D> curves = curvesList.Select(c => c.ToCurve3D()).ToList();
            return Utility.IsCircle(curves, precision);
        }
        /// <summary>
        /// A single curve counts when it is a Circle, or an Arc whose start and end lie within
        /// precision. Several curves count only if all of them are arcs and the first start meets
        /// the last end. Each arc must also share the first arc's plane axes, radius and center,
        /// and their absolute domain lengths must add up to 2 pi.
        /// </summary>
        public static bool IsCircle(List<ICurve3D> curvesList, double precision = 1e-6)
        {
            // circle
            if (curvesList != null && curvesList.Count == 1)
                if (curvesList[0].CurveType == CurveType.Circle ||
                    (curvesList[0].CurveType == CurveType.Arc && curvesList[0].StartPoint.DistanceTo(curvesList[0].EndPoint) < precision))
                    return true;

            // circle to compute with inifints curves and arcs of circle
            if (curvesList != null && curvesList.Count > 1)
            {
                var nbCurveTypes = curvesList.Select(c => c.CurveType).Distinct().ToList();
                if (nbCurveTypes != null && nbCurveTypes.Count == 1 && nbCurveTypes[0] == CurveType.Arc)
                {
                    if (curvesList.First().StartPoint.DistanceTo(curvesList.Last().EndPoint) < precision)
                    {
                        bool firstCurve = true;
                        double radLen = 0;
                        double r = -1;
                        Point3D center = null;
                        PlanarSurface plane = null;
                        foreach (var crv in curvesList)
                        {
                            Arc3D arc = crv as Arc3D;
                            // Four quarter arcs each add pi/2 and sum to 2 pi; the final tolerance
                            // of 0.001 is fixed and does not follow precision.
                            radLen += Math.Abs(arc.Domain.Length);
                            if (firstCurve)
                            {
                                r = arc.Radius;
                                center = arc.Center;
                                firstCurve = false;
                                plane = arc.Plane;
                                continue;
                            }
                            if (plane.CS.AxisX != arc.Plane.CS.AxisX ||
                                plane.CS.AxisY != arc.Plane.CS.AxisY ||
                                plane.CS.AxisZ != arc.Plane.CS.AxisZ)
                                return false;

                            if (Math.Abs(r - arc.Radius) > precision ||
                                arc.Center.DistanceTo(center) > precision)
                                return false;


                        }

                        // rad = 2 pi ?
                        if (Math.Abs(radLen - 2 * Math.PI) < 0.001)
                            return true;
                    }
                }
            }
            return false;
        }

        public static double GetPositiveAngleDegree(double angle)
        {
            // Folds any angle into [0, 180), treating opposite directions as equal: -90 wraps to
            // 270 and then becomes 90, 450 gives 90, and 180 gives 0.
            var tmp = angle % 360;
            if (tmp < 0)
                tmp = 360 + tmp;

            if (tmp >= 180)
                tmp = tmp - 180;

            return tmp;
        }

        /// <summary>
        /// Counts how many times precision must be multiplied by 10 to reach at least 1, so 0.005
        /// gives 3, and values of 1 or more give -1. Precision must be positive, since zero or a
        /// negative value never reaches 1.
        /// </summary>
        public static int GetNbDigits(double precision)
        {
            if (precision < 1)
            {
                int nbDigits = 0;
                while (precision < 1)
                {
                    precision *= 10;
                    ++nbDigits;
                }
                return nbDigits;
            }
            return -1;
        }

        public static double GetFloorPrecision(double precision)
        {
            if (precision < 1)
            {
                // Rounds a small precision up to a power of ten: 0.005 has 3 digits, one less is
                // 2, so it returns 0.01; values of 1 or more are returned unchanged.
                int nbDigits = GetNbDigits(precision) - 1;
                return 1 / Math.Pow(10, nbDigits);
            }
            return precision;
        }

        /// <summary>
        /// The whole numbers from start to end, both included (none when end is below start).
        /// Written for Path3D's neighbour tests, which walk the curves from index a + 1 to index b.
        /// </summary>
        public static IEnumerable<int> range(int start, int end)
        {
            // Yields the values lazily; if end equals int.MaxValue the condition never fails and i
            // wraps around.
            for (int i = start; i <= end; i++)
                yield return i;
        }
    }
}
