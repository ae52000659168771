// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's texts (tab title, tree column) and table/column names of the nesting tables.
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class AppResources
    {
        internal static string Form_FormSendToProduction_FormSendToProduction => throw new System.NotSupportedException("AppResources.Form_FormSendToProduction_FormSendToProduction: its text or name did not come (no part holds it)");
        internal static string Form_FormSendToProduction_TvOptimizeCutting_ColumnQtty => throw new System.NotSupportedException("AppResources.Form_FormSendToProduction_TvOptimizeCutting_ColumnQtty: its text or name did not come (no part holds it)");
        internal static string NormeLin_NestBar_NestBar_Table => throw new System.NotSupportedException("AppResources.NormeLin_NestBar_NestBar_Table: its text or name did not come (no part holds it)");
        internal static string NormeLin_NestItem_NestItem_Table_Nesting_Table => throw new System.NotSupportedException("AppResources.NormeLin_NestItem_NestItem_Table_Nesting_Table: its text or name did not come (no part holds it)");
        internal static string NormeLin_NestItem_NestItem_Table_PropColumnNDE_ID => throw new System.NotSupportedException("AppResources.NormeLin_NestItem_NestItem_Table_PropColumnNDE_ID: its text or name did not come (no part holds it)");
        internal static string NormeLin_Nestdet_NestDetFile_Table_PropColumnREG_ID => throw new System.NotSupportedException("AppResources.NormeLin_Nestdet_NestDetFile_Table_PropColumnREG_ID: its text or name did not come (no part holds it)");
        internal static string NormeLin_Nestdet_NestDet_Table => throw new System.NotSupportedException("AppResources.NormeLin_Nestdet_NestDet_Table: its text or name did not come (no part holds it)");
    }
}
