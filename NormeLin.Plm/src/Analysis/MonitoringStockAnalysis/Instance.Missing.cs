using System;

namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    /// <summary>
    /// The session of another version that the stock monitoring queries read the factory kind from. No part holds it,
    /// so reading the factory kind throws.
    /// </summary>
    internal static class Instance
    {
        internal static class Session
        {
            internal static class CurrentSession
            {
                internal static eFactoryVersion FactoryData => throw new NotSupportedException("Instance.Session.CurrentSession.FactoryData: its body did not come with the commit");
            }
        }
    }
}
