namespace NormeLin.Base.Param
{
    /// <summary>
    /// Parameter names and the company column of the parameter table, as Jalvavel.Processes.Plm's
    /// MaintenancePlanProcess reads them; no part holds this class.
    /// </summary>
    public static class ParamK
    {
        /// <summary>Company column of a parameter row: the same file filters parameter rows with "fid_cpy".</summary>
        public const string FID_CPY = "fid_cpy";

        /// <summary>Plate-nesting application parameter: Param_Factory reads the application name under "NOMAPPLI_DEBIT".</summary>
        public const string PLATENESTINGAPPNAME = "NOMAPPLI_DEBIT";

        /// <summary>Per-company fabjob purge date (PRM_D) (chosen: the name itself).</summary>
        public const string SERVERCLEANPARAMS = "SERVERCLEANPARAMS";

        /// <summary>Per-company fabjob purge definition, PRM_N: delete the files too (chosen: the name itself).</summary>
        public const string SERVERCLEANDEFINITION = "SERVERCLEANDEFINITION";

        /// <summary>Per-company project purge date (PRM_D) (chosen: the name itself).</summary>
        public const string SERVERCLEANDOCUMENT = "SERVERCLEANDOCUMENT";

        /// <summary>Project purge definition, PRM_N: delete the files too (chosen: the name itself).</summary>
        public const string SERVERCLEANDOCUMENTDEFINITION = "SERVERCLEANDOCUMENTDEFINITION";
    }
}
