// The SQL-text class of the report licence table that ReportLic_Factory, ReportLic_Row and ReportLic_Table read; no part
// holds it. Its table and columns are the ones 137's report queries join (T_RFULI_RFU: REP_ID, RFU_LIC, RFU_IDX); the
// statement fragments it held are shown nowhere, so each of them throws.
using System;

namespace NormeLin.Base.Edition.DataSets
{
    public static class CR_REP_LIC
    {
        public static class FieldNames
        {
            public const string NomTable = "T_RFULI_RFU";
            public const string RepId = "REP_ID";
            public const string RfuLic = "RFU_LIC";
            public const string RfuIdx = "RFU_IDX";
        }

        public const string Nm = FieldNames.NomTable;
        public const string Name = FieldNames.NomTable;

        // The source columns that the adapter's parameters read are the table's columns.
        public const string RepId = FieldNames.RepId;
        public const string RfuLic = FieldNames.RfuLic;
        public const string RfuIdx = FieldNames.RfuIdx;

        public static string SPused => throw Missing(nameof(SPused));
        public static string ParametersForSP => throw Missing(nameof(ParametersForSP));
        public static string ParametersFormatForSP => throw Missing(nameof(ParametersFormatForSP));
        public static string SelectClause => throw Missing(nameof(SelectClause));
        public static string SPSelect => throw Missing(nameof(SPSelect));
        public static string WhereClauseId => throw Missing(nameof(WhereClauseId));
        public static string Exists => throw Missing(nameof(Exists));
        public static string SetClause => throw Missing(nameof(SetClause));
        public static string Where_Clause => throw Missing(nameof(Where_Clause));
        public static string Where_Exists_Id => throw Missing(nameof(Where_Exists_Id));
        public static string Insert_Into => throw Missing(nameof(Insert_Into));
        public static string Insert_Values => throw Missing(nameof(Insert_Values));

        private static Exception Missing(string name)
        {
            return new NotImplementedException("CR_REP_LIC." + name + ": its SQL text did not come with the commit");
        }
    }
}
