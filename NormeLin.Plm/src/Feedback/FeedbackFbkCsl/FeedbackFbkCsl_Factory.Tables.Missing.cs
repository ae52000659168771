using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    // The table descriptions of the cad nesting, nesting feedback link and production sheet tables that the PSR exports join;
    // nothing in the tree shows their folders, names or select text.
    internal static class tMdlNstCadNest
    {
        public static string gsMdlNstCadNestFolder => throw new NotSupportedException("tMdlNstCadNest.gsMdlNstCadNestFolder: its body did not come with the commit");
        public static string Name => throw new NotSupportedException("tMdlNstCadNest.Name: its body did not come with the commit");
        public static string KPM_NAME => throw new NotSupportedException("tMdlNstCadNest.KPM_NAME: its body did not come with the commit");
    }

    internal static class tLnkFdbNest
    {
        public static string gsLnkFdbNestFolder => throw new NotSupportedException("tLnkFdbNest.gsLnkFdbNestFolder: its body did not come with the commit");
        public static string Name => throw new NotSupportedException("tLnkFdbNest.Name: its body did not come with the commit");
        public static string Sql_Select => throw new NotSupportedException("tLnkFdbNest.Sql_Select: its body did not come with the commit");
    }

    internal static class tProductionSheetRecord
    {
        public static string gsProductionSheetRecordFolder => throw new NotSupportedException("tProductionSheetRecord.gsProductionSheetRecordFolder: its body did not come with the commit");
        public static string Name => throw new NotSupportedException("tProductionSheetRecord.Name: its body did not come with the commit");
        public static string Sql_Select => throw new NotSupportedException("tProductionSheetRecord.Sql_Select: its body did not come with the commit");
    }
}
