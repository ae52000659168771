namespace NormeLin.Plm
{
    /// <summary>The table names that the tables of this assembly are described under.</summary>
    public static class TableNames
    {
        public const string WsPlateBizLenExcl_Table = "PLM_RF_WS_PLATE_BIZ_LEN_EXCL";
        // The production checking tables, as their own table classes name them.
        public const string APP_CHECKING_PRODUCTION = "CHECKING_PRODUCTION"; // CheckingProduction_Table.TABLE_NAME
        public const string APP_CHECKING_PRODUCTION_BREAK = "CHECKING_PRODUCTION_BREAK"; // CheckingProductionBreak_Table.TABLE_NAME
        // Stored procedures of the pause rows, named after themselves (chosen).
        public const string CheckingProductionBreak_GetOnBreakByCheckingProductionId = "CheckingProductionBreak_GetOnBreakByCheckingProductionId";
        public const string CheckingProductionBreak_GetCheckingProductionBreakByCheckingProductionId = "CheckingProductionBreak_GetCheckingProductionBreakByCheckingProductionId";
        public static string CheckingProductionBreak_getNbBreakForProductionId => throw new System.NotSupportedException("TableNames.CheckingProductionBreak_getNbBreakForProductionId: its body did not come with the commit");

        // The tables the checking production reads describe: their name, their id column and their stored procedures.
        // The procedures' names did not come with the commit and nothing in the tree spells them.
        public static class CheckingProduction
        {
            public const string Name = APP_CHECKING_PRODUCTION;
            public static string GetIdColumnName() => "CHP_ID"; // CheckingProduction_Table.TABLE_ID
            public static string GetProcedure(ProcedureType procedureType) => throw new System.NotSupportedException("TableNames.CheckingProduction.GetProcedure(" + procedureType + "): its body did not come with the commit");
        }

        public static class CheckingProductionJob
        {
            public const string Name = "CHECKING_PRODUCTION_JOB"; // CheckingProductionJob_Table.TABLE_NAME
            public static string GetIdColumnName() => "CHJ_ID"; // CheckingProductionJob_Table.TABLE_ID
            public static string GetProcedure(ProcedureType procedureType) => throw new System.NotSupportedException("TableNames.CheckingProductionJob.GetProcedure(" + procedureType + "): its body did not come with the commit");
        }

        // The workstation table, under the names Ws_Table describes itself with.
        public static class Ws
        {
            public static string Name => global::lm.iwe(22614);
            public static string GetIdColumnName() => global::lm.iwe(25387);
        }
    }

    /// <summary>The stored procedures a table's readers ask its description for (TableNames.X.GetProcedure).</summary>
    public enum ProcedureType
    {
        SelectAll,
        SelectById,
        SelectNotTerminatedByEmployee,
        SelectPartialStopByUserId,
        SelectActivesByEmpIdPcsAdded
    }
}
