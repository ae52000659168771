using System;

namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    /// <summary>
    /// The survey result tables of another version that the stock monitoring queries read. No part holds them and
    /// nothing shows their names, so each throws when it is reached.
    /// </summary>
    internal static class RootSurveyData_Factory
    {
        internal static string TabResults => throw new NotSupportedException("RootSurveyData_Factory.TabResults: its body did not come with the commit");

        internal static string TabResults_DEB => throw new NotSupportedException("RootSurveyData_Factory.TabResults_DEB: its body did not come with the commit");

        internal static string TabResultsARCHIVE => throw new NotSupportedException("RootSurveyData_Factory.TabResultsARCHIVE: its body did not come with the commit");

        internal static string TabResultsARCHIVE_DEB => throw new NotSupportedException("RootSurveyData_Factory.TabResultsARCHIVE_DEB: its body did not come with the commit");
    }
}
