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
    }
}
