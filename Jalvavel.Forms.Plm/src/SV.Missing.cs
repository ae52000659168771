// The supervisor's workload column names (another version's SV class, in no part), written from their callers
// (FormSupervisorManager.UpdateWorkloadExpressions: the expressions of the workstation and processing tables' workload columns). Each holds its
// own name (chosen), but PRODUCTION_TIME, the processing column the piece itself names PR_PRODUCTION_TIME. The ratio
// expressions are formulas no piece shows: they throw.
using System;

namespace Jalvavel.Forms.Plm
{
    internal static class SV
    {
        public const string TOTAL_WORKLOAD = "TOTAL_WORKLOAD";
        public const string REAL_WORKLOAD = "REAL_WORKLOAD";
        public const string REAL_WORKLOAD_PERCENTAGE = "REAL_WORKLOAD_PERCENTAGE";
        public const string WORKLOAD_PERCENTAGE = "WORKLOAD_PERCENTAGE";
        public const string OPERATOR = "OPERATOR";
        public const string OPERATOR_RATIO = "OPERATOR_RATIO";
        public const string TAKT_TIME_RATIO = "TAKT_TIME_RATIO";
        public const string EFFICIENCY = "EFFICIENCY";
        public const string TOTAL_TIME = "TOTAL_TIME";
        public const string PRODUCTION_TIME = "PR_PRODUCTION_TIME";
        public const string PROCESS_PRODUCTION_WORKLOAD = "PROCESS_PRODUCTION_WORKLOAD";
        public const string PRODUCTION_WORKLOAD_TIME = "PRODUCTION_WORKLOAD_TIME";
        public const string PRODUCTION_WORKLOAD_RATIO = "PRODUCTION_WORKLOAD_RATIO";
        public const string PRODUCTION_REAL_WORKLOAD = "PRODUCTION_REAL_WORKLOAD";
        public const string PRODUCTION_CALIBER = "PRODUCTION_CALIBER";

        public static string OPERATOR_RATIO_EXPRESSION => throw new NotImplementedException("SV.OPERATOR_RATIO_EXPRESSION: no piece shows the operator ratio's formula");
        public static string TAKT_TIME_RATIO_EXPRESSION => throw new NotImplementedException("SV.TAKT_TIME_RATIO_EXPRESSION: no piece shows the takt-time ratio's formula");
        public static string PRODUCTION_WORKLOAD_RATIO_EXPRESSION => throw new NotImplementedException("SV.PRODUCTION_WORKLOAD_RATIO_EXPRESSION: no piece shows the production workload ratio's formula");
    }
}
