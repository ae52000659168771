// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's translation keys of the parts grid's headers and tooltip (read through Traduction.TradWord and as a column name).
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class SpLanguage
    {
        internal static string ValidationEntity => throw new System.NotSupportedException("SpLanguage.ValidationEntity: its key did not come (no part holds it)");
        internal static string NestdetEntityChecked => throw new System.NotSupportedException("SpLanguage.NestdetEntityChecked: its key did not come (no part holds it)");
        internal static string Ref => throw new System.NotSupportedException("SpLanguage.Ref: its key did not come (no part holds it)");
        internal static string Designation => throw new System.NotSupportedException("SpLanguage.Designation: its key did not come (no part holds it)");
        internal static string FileName => throw new System.NotSupportedException("SpLanguage.FileName: its key did not come (no part holds it)");
    }
}
