/*
 * Works out how two planes relate: coincident, disjoint, or meeting in a line. Every method first
 * rejects null or invalid planes, then works from the normals and the Ax + By + Cz + D = 0
 * coefficients. Intersection classifies the pair from its normals. When they are not colinear, it
 * calls ComputeIntersection for a direction and one point shared by both planes and builds the
 * Line from them. Tolerances default to 1e-06.
 */
using System;
using Jalvavel.Cad.Lib.Enums;
using Jalvavel.Cad.Lib.Helpers;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Lib.Enums.Geometry;

namespace Jalvavel.Cad.Geometry.Helpers
{
    internal class SurfaceHelper
    {
        #region STATIC METHODS

        internal static bool AreCoincident(PlanarSurface p1, PlanarSurface p2, double precision = 1e-06)
        {
            if (p1 is null)
                throw new ArgumentNullException("p1");

            if (p2 is null)
                throw new ArgumentNullException("p2");

            if (!p1.IsValid)
                throw new InvalidSurfaceException("p1");

            if (!p2.IsValid)
                throw new InvalidSurfaceException("p2");

            // Colinearity is tested with a fixed 1e-06 here, and precision bounds only the D
            // comparison. lambda maps p1's normal onto p2's: with normals (0,0,1) and (0,0,-2),
            // lambda is -2, so D1 = -5 and D2 = 10 give 10 - (-5)(-2) = 0 and the planes coincide.
            if (Vector3D.AreColinear(p1.Normal, p2.Normal, 1e-06))
            {
                double lambda = p2.Normal.Length / p1.Normal.Length;
                if (Vector3D.Dot(p1.Normal, p2.Normal) < 0)
                    lambda = -lambda;

                // The sign of lambda follows the normals' orientation, so the D terms are
                // compared with their signs.
                if (Math.Abs(p2.Equation.D - p1.Equation.D * lambda) < precision)
                    return true;
                else
                    return false;
            }

            return false;
        }

        internal static bool AreDisjoint(PlanarSurface p1, PlanarSurface p2, double precision = 1e-06)
        {
            if (p1 is null)
                throw new ArgumentNullException("p1");

            if (p2 is null)
                throw new ArgumentNullException("p2");

            if (!p1.IsValid)
                throw new InvalidSurfaceException("p1");

            if (!p2.IsValid)
                throw new InvalidSurfaceException("p2");

            // The result is decided from the normals alone, with the given precision; the D terms
            // are not compared.
            if (Vector3D.AreColinear(p1.Normal, p2.Normal, precision))
                return true;

            return false;
        }

        internal static PlaneIntersectionType Intersection(PlanarSurface p1, PlanarSurface p2, out Line l, double precision = 1e-06)
        {
            if (p1 is null)
                throw new ArgumentNullException("p1");

            if (p2 is null)
                throw new ArgumentNullException("p2");

            if (!p1.IsValid)
                throw new InvalidSurfaceException("p1");

            if (!p2.IsValid)
                throw new InvalidSurfaceException("p2");

            // l is set first so that every return path, including both colinear ones, leaves the
            // out parameter assigned.
            l = null;

            // Unlike AreCoincident, precision here bounds both the colinearity test and the D
            // comparison.
            if (Vector3D.AreColinear(p1.Normal, p2.Normal, precision))
            {
                double lambda = p2.Normal.Length / p1.Normal.Length;
                if (Vector3D.Dot(p1.Normal, p2.Normal) < 0)
                    lambda = -lambda;

                // Here D is compared with its sign, as in AreCoincident.
                if (Math.Abs(p2.Equation.D - p1.Equation.D * lambda) < precision)
                    return PlaneIntersectionType.Coincide;
                else
                    return PlaneIntersectionType.Disjoint;
            }
            else
            {
                ComputeIntersection(p1, p2, out Vector3D vInt, out Point3D pInt);

                // ComputeIntersection nulls both outputs when none of its coefficient cases
                // applies. In that case l stays null while UniqueLine is still returned.
                if (vInt is not null && pInt is not null)
                {
                    vInt.Normalize();

                    // The second point lies one unit from pInt along the normalized direction, so
                    // the Line's two points differ.
                    Point3D p = new Point3D(pInt.X + vInt.X, pInt.Y + vInt.Y, pInt.Z + vInt.Z);
                    l = new Line(pInt, p);
                }

                return PlaneIntersectionType.UniqueLine;
            }
        }

        internal static void ComputeIntersection(PlanarSurface p1, PlanarSurface p2, out Vector3D vector, out Point3D point)
        {
            if (p1 is null)
                throw new ArgumentNullException("p1");

            if (p2 is null)
                throw new ArgumentNullException("p2");

            if (!p1.IsValid)
                throw new InvalidSurfaceException("p1");

            if (!p2.IsValid)
                throw new InvalidSurfaceException("p2");

            // Coefficients pass through MathHelper.Round with 4 before the zero tests below. Very
            // small coefficients can then compare equal to zero, and the point is solved from the
            // rounded values, while the direction uses the unrounded normals.
            double A1 = MathHelper.Round(p1.Equation.A, 4);
            double B1 = MathHelper.Round(p1.Equation.B, 4);
            double C1 = MathHelper.Round(p1.Equation.C, 4);
            double D1 = MathHelper.Round(p1.Equation.D, 4);

            double A2 = MathHelper.Round(p2.Equation.A, 4);
            double B2 = MathHelper.Round(p2.Equation.B, 4);
            double C2 = MathHelper.Round(p2.Equation.C, 4);
            double D2 = MathHelper.Round(p2.Equation.D, 4);

            // The cross product of the two normals is perpendicular to both, so it runs along the
            // common line.
            vector = Vector3D.Cross(p1.Normal, p2.Normal);
            vector.Normalize();

            point = new Point3D();

            // Each case fixes one coordinate at 0 and solves the remaining 2×2 system by Cramer's
            // rule. Every divisor is guarded against zero on the rounded values. Cases are tried
            // in order and the first match wins. For x + y - 2 = 0 and x - y = 0 the divisor A2·B1
            // - A1·B2 is 2, giving x = (2 - 0)/2 = 1 and y = -2/-2 = 1, so the point is (1, 1, 0).
            if (A1 != 0 && B1 != 0 && A2 != 0 && B2 != 0 && A2 * B1 - A1 * B2 != 0)
            {
                point.X = (D1 * B2 - D2 * B1) / (A2 * B1 - A1 * B2);
                point.Y = (D1 * A2 - D2 * A1) / (B2 * A1 - B1 * A2);
                point.Z = 0;

                return;
            }

            // Reached when the XY system is singular: x is fixed at 0 and y and z are solved from
            // the B and C coefficients instead.
            if (A1 != 0 && B1 != 0 && A2 != 0 && B2 != 0 && B2 * C1 - B1 * C2 != 0)
            {
                point.X = 0;
                point.Y = (D1 * C2 - D2 * C1) / (B2 * C1 - B1 * C2);
                point.Z = (D1 * B2 - D2 * B1) / (C2 * B1 - C1 * B2);

                return;
            }

            // With B1 = 0 and z = 0, the first plane gives x directly, and the second plane then
            // yields y.
            if (A1 != 0 && B1 == 0 && B2 != 0)
            {
                point.X = -D1 / A1;
                point.Y = (D1 * A2 - D2 * A1) / (B2 * A1);
                point.Z = 0;
                
                return;
            }

            if (A1 == 0 && B1 == 0 && C1 != 0 && B2 != 0)
            {
                point.X = 0;
                point.Y = (D1 * C2 - D2 * C1) / (B2 * C1);
                point.Z = -D1 / C1;
                
                return;
            }

            if (A1 != 0 && B1 == 0 && C1 != 0 && A2 * C1 - A1 * C2 != 0 && B2 == 0)
            {
                point.X = (D1 * C2 - D2 * C1) / (A2 * C1 - A1 * C2);
                point.Y = 0;
                point.Z = (D1 * A2 - D2 * A1) / (C2 * A1 - C1 * A2);
                
                return;
            }

            if (A1 == 0 && B1 == 0 && C1 != 0 && A2 != 0 && B2 == 0)
            {
                point.X = (D1 * C2 - D2 * C1) / (A2 * C1);
                point.Y = 0;
                point.Z = -D1 / C1;
                
                return;
            }

            if (A1 != 0 && B1 == 0 && C1 == 0 && B2 == 0 && C2 != 0)
            {
                point.X = -D1 / A1;
                point.Y = 0;
                point.Z = (D1 * A2 - D2 * A1) / (C2 * A1);
                
                return;
            }
            // Mirror of the B1 = 0 case: with A1 = 0 and z = 0, p1 gives y directly and p2 gives
            // x.
            if (A1 == 0 && B1 != 0 && A2 != 0)
            {
                point.X = (D1 * B2 - D2 * B1) / (A2 * B1);
                point.Y = -D1 / B1;
                point.Z = 0;
                
                return;
            }

            if (A1 == 0 && B1 != 0 && C1 != 0 && A2 == 0 && B2 * C1 - B1 * C2 != 0)
            {
                point.X = 0;
                point.Y = (D1 * C2 - D2 * C1) / (B2 * C1 - B1 * C2);
                point.Z = (D1 * B2 - D2 * B1) / (C2 * B1 - C1 * B2);
                
                return;
            }

            if (A1 == 0 && B1 != 0 && C1 == 0 && A2 == 0 && C2 != 0)
            {
                point.X = 0;
                point.Y = -D1 / B1;
                point.Z = (D1 * B2 - D2 * B1) / (C2 * B1);
                
                return;
            }

            // The remaining cases swap roles and read a coordinate straight from p2 when its other
            // coefficient in the fixed plane is zero. For example, with A2 = 0, y = -D2/B2, and x
            // then follows from p1.
            if (A1 != 0 && B1 != 0 && A2 == 0 && B2 != 0)
            {
                point.X = (D2 * B1 - D1 * B2) / (A1 * B2);
                point.Y = -D2 / B2;
                point.Z = 0;
                
                return;
            }

            if (A1 != 0 && B1 != 0 && A2 != 0 && B2 == 0)
            {
                point.X = -D2 / A2;
                point.Y = (D2 * A1 - D1 * A2) / (A2 * B1);
                point.Z = 0;
                
                return;
            }

            if (A1 != 0 && B1 != 0 && A2 == 0 && B2 == 0 && C2 != 0)
            {
                point.X = 0;
                point.Y = (D2 * C1 - D1 * C2) / (B1 * C2);
                point.Z = -D2 / C2;
                
                return;
            }

            // No case matched, so both outputs are nulled and the normalized vector computed above
            // is discarded.
            vector = null;
            point = null;
        }

        #endregion
    }
}
