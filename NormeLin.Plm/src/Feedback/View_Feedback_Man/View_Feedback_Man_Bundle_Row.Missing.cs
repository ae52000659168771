using System.Data;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// A bundle row of the feedback view, under another version's naming: the workshop assistant's feedback screen
    /// (085) names its columns to build the bundles grid (their headers and bound properties). Each reads the view's
    /// column of its name, as the columns of View_Feedback_Man_Row do.
    /// </summary>
    public class View_Feedback_Man_Bundle_Row : Row
    {
        public View_Feedback_Man_Bundle_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public object CURRENT_PROCESS_ID_RMT => this["CURRENT_PROCESS_ID_RMT"];
        public object MachineName => this["MachineName"];
        public object RmtFactoryName => this["RmtFactoryName"];
        public object LineAlsoCncFactorieName => this["LineAlsoCncFactorieName"];
        public object INPUT_STR_NAME => this["INPUT_STR_NAME"];
        public object OUTPUT_STR_NAME => this["OUTPUT_STR_NAME"];
        public object INPUT_WEIGHT => this["INPUT_WEIGHT"];
        public object INPUT_WEIGHT_NORMALISED => this["INPUT_WEIGHT_NORMALISED"];
        public object WEIGHT_NORMALISED => this["WEIGHT_NORMALISED"];
        public object BATCH_SIZE => this["BATCH_SIZE"];
        public object VAL_BUNDLE_THEORETICAL_TIME => this["VAL_BUNDLE_THEORETICAL_TIME"];
        public object VAL_BUNDLE_FINISHING_THEORETICAL_TIME => this["VAL_BUNDLE_FINISHING_THEORETICAL_TIME"];
        public object VAL_REAL_FINISHING_TIME_2 => this["VAL_REAL_FINISHING_TIME_2"];
        public object IS_ALREADY_SET_2 => this["IS_ALREADY_SET_2"];
        public object PROVIDER_STORAGE_CODE_2 => this["PROVIDER_STORAGE_CODE_2"];
    }
}
