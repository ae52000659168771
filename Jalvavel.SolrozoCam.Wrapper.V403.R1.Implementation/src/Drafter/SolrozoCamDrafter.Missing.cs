using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    /// <summary>
    /// The 4.0.3 R1 drafter's helpers that no 4.0.3 piece holds, written from their callers and the sibling versions' drafters
    /// (4.0.1's, 123; 4.1.2 R2's, 102).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>The engine's entity type of a machinable part: 4.0.1's name at the same place.</summary>
        private const string MachinablePartEntityType = "_MACHINABLE_PART";

        /// <summary>The tool-code mark of holes cut by the hole-mill macro: 4.1.2 R2's literal at the same place.</summary>
        private static class Nested
        {
            internal const string HM_TOOL_CODE = "HMILL";
        }

        /// <summary>A failed start-point search is logged and the search goes on with the next curve.</summary>
        private static class SpInformer
        {
            internal static void ExceptionCatch(Exception e) => Log.WriteLog(e, "FindStartingPoint", "", false);
        }

        /// <summary>A hole whose path is the given circle: same centre and radius (within 1e-06), as 4.1.2 R2's matcher.</summary>
        private sealed class HoleMatcher
        {
            internal Circle3D circle;

            internal bool IsSameCircle(PartHole hole)
            {
                if (hole.Path3D == null || !hole.Path3D.IsCircle(1e-06) || !(hole.Path3D.Curves[0] is Circle3D own))
                    return false;
                return Math.Abs(own.Radius - circle.Radius) <= 1e-06 && own.Center.DistanceTo(circle.Center) <= 1e-06;
            }
        }

        /// <summary>The centre of an arc or circle; none for other curves.</summary>
        private static Point3D CenterOf(ICurve3D curve) => (curve as Circle3D)?.Center;

        /// <summary>The radius of an arc or circle; 0 for other curves.</summary>
        private static double RadiusOf(ICurve3D curve) => (curve as Circle3D)?.Radius ?? 0;

        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;
    }
}
