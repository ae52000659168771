namespace NormeLin.Base.Project
{
    /// <summary>
    /// Column names of the rows Project_Factory.GetAllForServiceCleaning returns, as Jalvavel.Processes.Plm's
    /// MaintenancePlanProcess reads them; no part holds this class (chosen: each name itself).
    /// </summary>
    public static class ProjectK
    {
        /// <summary>Company id.</summary>
        public const string CPY_ID = "CPY_ID";

        /// <summary>Project id.</summary>
        public const string CPT_ID = "CPT_ID";

        /// <summary>Project name.</summary>
        public const string CPT_NAM = "CPT_NAM";

        /// <summary>Project date.</summary>
        public const string CPT_DAT = "CPT_DAT";
    }
}
