using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    /// <summary>
    /// The 4.0.2 R1 drafter's helpers that no 4.0.2 piece holds, written from their callers and the sibling versions' drafters
    /// (4.0.1's, 123; 4.1.3's, 042; 4.1.2 R2's, 102).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>The line-break mark in a marking's text: 4.0.1's literal at the same place.</summary>
        private static class MarkTextFormatting
        {
            internal const string NEWLINE = "\\r";
        }

        /// <summary>The most characters a split marking line takes: 4.0.1's count at the same place.</summary>
        private enum PartMarkingCharactersCount
        {
            Maximum = 5
        }

        /// <summary>The engine's entity type of a machinable part: 4.0.1's name at the same place.</summary>
        private static class TheoInter
        {
            internal const string EntityName = "_MACHINABLE_PART";
        }

        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;

        /// <summary>An offcut's outline or inner loop, cut as one contour profile.</summary>
        private void DrawPath(IContext context, List<ICurve3D> curves)
            => DraftCurves(context, curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Cut);

        /// <summary>A hole's contour as the drafter draws it: a circle becomes two half arcs through its start and its half-way point (4.1.3's step at the same place); any other contour is kept.</summary>
        private static Path3D GetResizedHole(Path3D path)
        {
            if (path == null || !path.IsCircle(1e-06))
                return path;
            Point3D centre = path.MidPoint, start = path.StartPoint, half = path.PointAt(.5);
            var result = new Path3D();
            result.Curves.Add(new Arc3D(centre, start, half, 0.1));
            result.Curves.Add(new Arc3D(centre, half, start, 0.1));
            return result;
        }
    }
}
