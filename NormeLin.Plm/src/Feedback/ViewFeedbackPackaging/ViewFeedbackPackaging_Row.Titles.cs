namespace NormeLin.Plm.Feedback.ViewFeedbackPackaging
{
    // The title and code columns that GetTitle and GetTitleComp read, each under its own column name.
    public partial class ViewFeedbackPackaging_Row
    {
        public object ASS_TITL
        {
            get
            {
                return this["ASS_TITL"];
            }
        }

        public object PCE_TITL
        {
            get
            {
                return this["PCE_TITL"];
            }
        }

        public object ASS_COD
        {
            get
            {
                return this["ASS_COD"];
            }
        }

        public object PCE_NUM
        {
            get
            {
                return this["PCE_NUM"];
            }
        }

        public object PCE_COD
        {
            get
            {
                return this["PCE_COD"];
            }
        }
    }
}
