using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    /// <summary>
    /// The 4.1.2 R2 drafter's helpers that no 4.1.2 R2 piece holds, written from their callers and the sibling versions'
    /// drafters (4.1.3's, 042, and 4.1.1's, 040).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>
        /// The keys of the tooling grants' hole-specific tooling lists: the holes ground cylindrically (milled) and the holes cut
        /// from a start point; the values the PLM (082's part creator) files them under and 4.1.1's drafter reads.
        /// </summary>
        private static class HoleSpecificTooling
        {
            internal const int CylindricalGround = 22;
            internal const int Countersink = 3;
        }

        /// <summary>A circular hole that is the given circle: same centre and radius (within 1e-06).</summary>
        private sealed class CircleHoleMatcher
        {
            internal Circle3D circle;

            internal bool Matches(PartHole hole)
            {
                if (hole.Path3D == null || !hole.Path3D.IsCircle(1e-06) || !(hole.Path3D.Curves[0] is Circle3D own))
                    return false;
                return Math.Abs(own.Radius - circle.Radius) <= 1e-06 && own.Center.DistanceTo(circle.Center) <= 1e-06;
            }
        }

        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;

        /// <summary>Whether the point lies within the tolerance of the starting point on each axis (no square root taken).</summary>
        private static bool FastApproximatedEquals(Point3D point, Point2D startingPoint, double tolerance)
            => Math.Abs(point.X - startingPoint.X) <= tolerance && Math.Abs(point.Y - startingPoint.Y) <= tolerance;

        private static bool FastApproximatedEquals(Point2D point, Point2D startingPoint, double tolerance)
            => Math.Abs(point.X - startingPoint.X) <= tolerance && Math.Abs(point.Y - startingPoint.Y) <= tolerance;
    }
}
