namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// The key column names that the mobile REST service's time tracking (145, another version) sets as the
    /// table's primary key; each is the name of the view column of View_Feedback_Man_Row.
    /// </summary>
    public partial class View_Feedback_Man_Table
    {
        public string CHJ_ID_FIELD_NAME => "CHJ_ID";
        public string PCS_ID_FIELD_NAME => "PCS_ID";
        public string PART_KEYDI_ID_FIELD_NAME => "PART_KEYDI_ID";
        public string PART_KEYRI_ID_FIELD_NAME => "PART_KEYRI_ID";
    }
}
