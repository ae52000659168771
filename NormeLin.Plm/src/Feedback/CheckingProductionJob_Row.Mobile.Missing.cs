namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Columns of the not terminated jobs that the mobile REST service's time tracking (145, another version)
    /// matches a job by; each reads the column of its name, as the other columns of this row do.
    /// </summary>
    public partial class CheckingProductionJob_Row
    {
        public object PCS_ID => base["PCS_ID"];
        public object KEYRI_ID => base["KEYRI_ID"];
        public object KEYDI_ID => base["KEYDI_ID"];
        public object SB_ID => base["SB_ID"];
    }
}
