// The column names of another version that 053's feedback Gantt (FormFeebbackProdGantt.AddFillFeedbackProdAction) reads from
// GetReaderForCurrentActionPlan, written from that caller: the feedback id is the FBK_ID that query gives; the others no query of
// this tree gives, so they throw.
using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public partial class FeedbackFbkCsl_Table
    {
        public const string COL_FBK_ID = "FBK_ID";
        public static string COL_FBSL_BEGIN => throw new NotImplementedException("FeedbackFbkCsl_Table.COL_FBSL_BEGIN: another version's column; no query of this tree gives it");
        public static string COL_FBSL_END => throw new NotImplementedException("FeedbackFbkCsl_Table.COL_FBSL_END: another version's column; no query of this tree gives it");
        public static string COL_FBK_END => throw new NotImplementedException("FeedbackFbkCsl_Table.COL_FBK_END: another version's column; no query of this tree gives it");

        // The column names of another version that 053's feedback screen (Plan/FormFeedbackProdManager) reads from
        // GetDetailsForWSPlan to build the appointment detail lines; no query of this tree gives them, so they throw.
        public static string Csl_Type => throw new NotImplementedException("FeedbackFbkCsl_Table.Csl_Type: another version's column; no query of this tree gives it");
        public static string ProjectName => throw new NotImplementedException("FeedbackFbkCsl_Table.ProjectName: another version's column; no query of this tree gives it");
        public static string Csl_Zone_ID => throw new NotImplementedException("FeedbackFbkCsl_Table.Csl_Zone_ID: another version's column; no query of this tree gives it");
        public static string UsDescFbk => throw new NotImplementedException("FeedbackFbkCsl_Table.UsDescFbk: another version's column; no query of this tree gives it");
        public static string BeginTime => throw new NotImplementedException("FeedbackFbkCsl_Table.BeginTime: another version's column; no query of this tree gives it");
        public static string EndTime => throw new NotImplementedException("FeedbackFbkCsl_Table.EndTime: another version's column; no query of this tree gives it");
        public static string Duration => throw new NotImplementedException("FeedbackFbkCsl_Table.Duration: another version's column; no query of this tree gives it");
        public static string SoBaseId => throw new NotImplementedException("FeedbackFbkCsl_Table.SoBaseId: another version's column; no query of this tree gives it");
        public static string SoOpRangePage => throw new NotImplementedException("FeedbackFbkCsl_Table.SoOpRangePage: another version's column; no query of this tree gives it");
        public static string Comment => throw new NotImplementedException("FeedbackFbkCsl_Table.Comment: another version's column; no query of this tree gives it");
    }
}
