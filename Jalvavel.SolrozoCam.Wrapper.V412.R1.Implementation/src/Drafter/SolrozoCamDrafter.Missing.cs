using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    /// <summary>
    /// The 4.1.2 R1 drafter's helpers that no 4.1.2 R1 piece holds, written from their callers and the sibling versions'
    /// drafters (4.1.3's, 042; 4.1.2 R2's, 102; 4.1.1's, 040).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>The tool code a chamfer element takes when it is not milled: 4.1.2 R2's literal at the same place.</summary>
        private static class SolrozoCamDrafterDefaults
        {
            internal const string VtoolCode = "TMOL00000001F25-0000";
        }

        /// <summary>The true-hole punch tool the drill punch uses; no piece gives its value: chosen (its name).</summary>
        private static class Constants
        {
            internal const string STR_TUB_DRILL_PUNCH_VDB = "STR_TUB_DRILL_PUNCH_VDB";
        }

        /// <summary>A chamfer belongs to the contour whose id it names (as 4.1.3 and 4.1.1 select them).</summary>
        private bool IsChamferOfContour(PartChamfer chamfer, PartContour contour) => chamfer.ContourId == contour.Id;

        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;
    }
}
