namespace NormeLin.Plm.WorkResource.ResourceCompanySchedule
{
    /// <summary>
    /// Key and standard column names that SetDescription gives under the names of another version. The factory's SQL
    /// pins the key columns of PLM.ResourceCompanySchedule: its id RSCOM_Id and the company/resource pair CPY_Id,
    /// RSRC_Id (CountCompanySchedule filters on that pair); which name stands for which is chosen. Nothing shows the
    /// standard columns: each is named after itself (chosen).
    /// </summary>
    public partial class ResourceCompanySchedule_Table
    {
        private const string RCA_ID = "RSCOM_Id"; // chosen
        private const string RCS_CHAMP_ID = "CPY_Id"; // chosen
        private const string RCS_CHAMP_NAME = "RSRC_Id"; // chosen
        private const string RSS_SCHEDULE_TYPE_NAM = "RSS_SCHEDULE_TYPE_NAM"; // chosen
        private const string RSS_CHAMP_SPE_NAM = "RSS_CHAMP_SPE_NAM"; // chosen
        private const string RSS_CHAMP_SPE_ID = "RSS_CHAMP_SPE_ID"; // chosen
        private const string RSS_CHAMP_SPE_VALUE = "RSS_CHAMP_SPE_VALUE"; // chosen
    }
}
