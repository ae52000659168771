using System;
using ValvoNia.Base.Attributes;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// Multi stands apart from the single value types listed before it.
    /// </summary>
    public enum WsParamType
    {
        Numeric,
        String,
        Date,
        XML,
        Multi,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Integer = 5,
        // Other-version members that Jalvavel.Processes.Plm's time calculation (082 TimeCalculation) reads its parameters by; own values (chosen).
        General = 6,
        All = 7,
        ConstCharact = 8,
        FncParam = 9,
        IntParameter = 10,
        Standard = 11,
        // Other-version members that Jalvavel.Processes.Plm's TimeCalcNestingProcess (082) reads END_WITH_S and MC_CONFIG_NAME by; own values (chosen).
        Bool = 12,
        Text = 13,
        // The KPI target of another version that 141's WorkstationFeedbackKpiFactory reads a parameter row by; GetValue lists no column for it.
        Target = 14, // chosen
        // Other-version members that 053's send-to-production screen reads a user flag (USER) and the machine gap (WSPARAM) by; GetValue lists no column for them.
        USER = 15, // chosen
        WSPARAM = 16, // chosen
    }
}
