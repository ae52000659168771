using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    /// <summary>
    /// The 4.1.0 R1 drafter's names that no 4.1.0 piece holds, written from their callers and the sibling versions' drafters
    /// (4.0.1's, 123; 4.1.2 R2's, 102).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>The engine's entity type of a machinable part: 4.0.1's name at the same place.</summary>
        private const string MachinablePartEntityType = "_MACHINABLE_PART";

        /// <summary>The tool-code mark of holes cut by the hole-mill macro: 4.1.2 R2's literal at the same place.</summary>
        private const string CodiceCioccoLaser = "HMILL";

        /// <summary>The true-hole tool a calibrated hole is cut with: 4.0.1's literal at the same place.</summary>
        private const string CodiceCioccaIdrogenesi = "S4315";

        /// <summary>The drafter's element types its tool balance counts: segment and arc (the module's element types) and slot (8, as 4.1.1's balance names it).</summary>
        private enum DrafterElementType
        {
            Segment = 0,
            Arc = 1,
            Slot = 8
        }

        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;
    }
}
