namespace NormeLin.Plm.Fabjob
{
    /// <summary>
    /// Column names of the rows of Fabjob_Factory.GetAllForServiceCleaning, as Jalvavel.Processes.Plm's
    /// MaintenancePlanProcess reads them.
    /// </summary>
    public static class FabjobK
    {
        /// <summary>Fabjob id: Fabjob_Row reads it under "MEF_ID".</summary>
        public const string MEF_ID = "MEF_ID";

        /// <summary>Fabjob name: Fabjob_Row reads it under "MEF_NAM".</summary>
        public const string MEF_NAM = "MEF_NAM";

        /// <summary>Greatest date of the fabjob's copy (chosen: the name itself).</summary>
        public const string MEF_DAT = "MEF_DAT";

        /// <summary>Company of the fabjob (chosen: the name itself).</summary>
        public const string FID_CPY = "FID_CPY";
    }
}
