namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    /// <summary>
    /// The factory kind that the stock monitoring queries take their table names for (another version's session
    /// setting). No part gives the values: chosen.
    /// </summary>
    public enum eFactoryVersion
    {
        Basic = 0,
        Alu = 1
    }
}
