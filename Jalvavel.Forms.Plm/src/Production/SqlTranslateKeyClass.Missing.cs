// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's table keys of its column helper (SqlTranslateKeyClass.Table).
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class SqlTranslateKeyClass
    {
        internal static class Table
        {
            internal static string NestdetEntity => throw new System.NotSupportedException("SqlTranslateKeyClass.Table.NestdetEntity: no table of this tree shows it");
        }
    }
}
