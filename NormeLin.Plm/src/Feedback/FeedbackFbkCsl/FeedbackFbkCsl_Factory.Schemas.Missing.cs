using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    // The Postgre definition texts that GetText_SP_FEEDBACK_FBK_CSL_Postgre joins, the select head of the company
    // feedback read and the workshop word of the bar analysis filter: nothing in the tree shows them.

    internal static class ParamEC_ActivitySchema
    {
        public static string ParamEC_ActivityPostgre => throw new NotSupportedException("ParamEC_ActivitySchema.ParamEC_ActivityPostgre: its body did not come with the commit");
    }

    internal static class DefinitionTableSchema
    {
        public static string DefinitionTablePostgre => throw new NotSupportedException("DefinitionTableSchema.DefinitionTablePostgre: its body did not come with the commit");
    }

    internal static class DefinitionDataSchema
    {
        public static string DefinitionDataPostgre => throw new NotSupportedException("DefinitionDataSchema.DefinitionDataPostgre: its body did not come with the commit");
    }

    internal static class ExaOpBarAccessSchema
    {
        public static string ExaOpBarAccessPostgre => throw new NotSupportedException("ExaOpBarAccessSchema.ExaOpBarAccessPostgre: its body did not come with the commit");
    }

    internal static class ExaOpBarFeedbackSchema
    {
        public static string ExaOpBarFeedbackPostgre => throw new NotSupportedException("ExaOpBarFeedbackSchema.ExaOpBarFeedbackPostgre: its body did not come with the commit");
    }

    internal static class EngBarFeedbackSchema
    {
        public static string EngBarFeedbackPostgre => throw new NotSupportedException("EngBarFeedbackSchema.EngBarFeedbackPostgre: its body did not come with the commit");
    }

    internal static class ExaFabrianzJobSchema
    {
        public static string ExaFabrianzJobPostgre => throw new NotSupportedException("ExaFabrianzJobSchema.ExaFabrianzJobPostgre: its body did not come with the commit");
    }

    internal static class StampAssignmentSchema
    {
        public static string StampAssignmentPostgre => throw new NotSupportedException("StampAssignmentSchema.StampAssignmentPostgre: its body did not come with the commit");
    }

    internal static class CommunSchema
    {
        public static string CommunPostgre => throw new NotSupportedException("CommunSchema.CommunPostgre: its body did not come with the commit");
    }

    internal static class Constantes
    {
        public static string SQL_SELECT_ALL => throw new NotSupportedException("Constantes.SQL_SELECT_ALL: its body did not come with the commit");
    }

    internal static class G9World
    {
        internal static class Theme
        {
            public static string TXT_ATELIER => throw new NotSupportedException("G9World.Theme.TXT_ATELIER: its body did not come with the commit");
        }
    }
}
