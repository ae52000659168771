// Written from its callers, the send-to-production screen (FormSendToProduction*): another build's column names of the parts grid (NestdetEntity); no table this tree holds shows those columns.
// No part holds the class; each member throws.
namespace Jalvavel.Forms.Plm.Production
{
    internal static class SpSqlFieldName
    {
        internal static string NestdetEntityChecked => throw new System.NotSupportedException("SpSqlFieldName.NestdetEntityChecked: no table of this tree shows the column");
        internal static string NestdetEntityWwref => throw new System.NotSupportedException("SpSqlFieldName.NestdetEntityWwref: no table of this tree shows the column");
        internal static string Designation_1 => throw new System.NotSupportedException("SpSqlFieldName.Designation_1: no table of this tree shows the column");
        internal static string NestdetEntityFilPath => throw new System.NotSupportedException("SpSqlFieldName.NestdetEntityFilPath: no table of this tree shows the column");
    }
}
