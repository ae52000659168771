namespace ValvoNia.Base
{
    /// <summary>
    /// Names of configuration parameters that callers hand to a configuration's LoadParameters.
    /// Written from Jalvavel.Logic's DashboardService (another version's class; no part held it): LoadParameters
    /// matches the names against the configuration's property names (CompanyConfiguration.PhaseAndJobEnabled, stored
    /// as "PHASE", and PackageManagementEnabled, stored as "PKG_MANAGEMENT"), and the service reads those two properties
    /// right after loading.
    /// </summary>
    public static partial class Parameters
    {
        public const string HAS_PHASE_AND_JOB_MODULE = "PhaseAndJobEnabled";
        public const string HAS_PACKAGE_MODULE = "PackageManagementEnabled";
    }
}
