namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// The names that the archive script of ComArcGenerator writes and that its other piece (not in the commit)
    /// held. ARC_COL_V_ARCRP_CD is the archive-code column the script's own text names (V_ARCRP_CD); the
    /// project-date columns carry the names their constants stand for; the project id, dates and name patterns
    /// that the script embeds have no value in the tree and are named after themselves (chosen).
    /// </summary>
    public partial class ComArcGenerator
    {
        string ARC_COL_V_ARCRP_CD = "V_ARCRP_CD";
        string ARC_PRJ_D_ARC_STRT = "D_ARC_STRT"; // chosen
        string ARC_PRJ_D_ARC_FIN = "D_ARC_FIN"; // chosen
        string ARC_PROJECT_ID = "ARC_PROJECT_ID"; // chosen
        string ARC_STRT_DATE = "ARC_STRT_DATE"; // chosen
        string ARC_FIN_DATE = "ARC_FIN_DATE"; // chosen
        string V_ARCRP_CD_PATTERN = "V_ARCRP_CD_PATTERN"; // chosen
        string V_DRAWINGNAME_PATTERN = "V_DRAWINGNAME_PATTERN"; // chosen
        string V_ASSEMBLYNAME_PATTERN = "V_ASSEMBLYNAME_PATTERN"; // chosen
        string V_HOBGNAME_PATTERN = "V_HOBGNAME_PATTERN"; // chosen

        // The feedback kinds whose project links the script clears (GENRE of FAB_ENTETE); chosen.
        private static class Passqs { public const string TABLE_NAME = "PASSQS"; }
        private static class Passqs_A { public const string TABLE_NAME = "PASSQS_A"; }
    }
}
