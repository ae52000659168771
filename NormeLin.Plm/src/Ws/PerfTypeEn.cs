namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Workshop performance types of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId writes into
    /// its SQL; no part gives their values (chosen).
    /// </summary>
    internal enum PerfTypeEn
    {
        Site = 0,
        NwSite = 1,
        MultiSiteVirtual = 2,
        ExteWorkshop = 3,
    }
}
