// Res: the text table the mismatch screen (FormFixMissmatchManager) reads its titles, formats and questions from; in no part,
// written from its callers. Its texts did not come with the commit: each its own name in words (chosen), with the
// placeholders its caller formats.

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class Res
    {
        // {0} one of the titles below: what the mismatch is on
        internal static string FixMissmatchEmployee => "Fix the {0} mismatch";
        internal static string FixMissmatchTitleBase => "base";
        internal static string FixMissmatchTitleWorkstation => "workstation";
        internal static string FixMissmatchTitleProject => "project";
        internal static string FixMissmatchTitleAssembly => "assembly";
        internal static string FixMissmatchTitlePart => "part";
        internal static string FixMissmatchTitleProfile => "profile";
        internal static string FixMissmatchTitleTreatment => "treatment";
        internal static string FixMissmatchTitleStdWork => "standard work";
        internal static string FixMissmatchTitleMaterial => "material";
        internal static string FixMissmatchTitleDrawing => "drawing";
        internal static string FixMissmatchTitleBar => "bar";
        internal static string InfoAddMatchAllValues => "Add this match for all the values?";
        internal static string InfoAddMatchAllValuesTitle => "Add a match";
        // {0} the count of mismatches over all workstations
        internal static string LblSearchAllWsFmt => "All workstations ({0})";
    }
}
