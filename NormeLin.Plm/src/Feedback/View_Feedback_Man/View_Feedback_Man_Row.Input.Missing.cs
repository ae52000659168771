namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// The entered storage, location and workstation columns of the feedback view that 082's post-processor input values and 085's
    /// feedback screen read; each reads the view's column of its name, as the columns of View_Feedback_Man_Row.Columns.cs do.
    /// </summary>
    public partial class View_Feedback_Man_Row
    {
        public object INPUT_STR
        {
            get { return this["INPUT_STR"]; }
            set { this["INPUT_STR"] = value; }
        }

        public object INPUT_LOC
        {
            get { return this["INPUT_LOC"]; }
            set { this["INPUT_LOC"] = value; }
        }

        // The entered location's id, which 085's feedback screen sets from a scanned location and 053's StockInterfaceHelper filters the available trackings by.
        public object INPUT_LOC_ID
        {
            get { return this["INPUT_LOC_ID"]; }
            set { this["INPUT_LOC_ID"] = value; }
        }

        // The workstation the entry was made at, which 085's bar-lengths question reads its workstation parameters by.
        public object INPUT_WS
        {
            get { return this["INPUT_WS"]; }
            set { this["INPUT_WS"] = value; }
        }

        // The CNC data the workstation's exporter returned for the entry, which 085's CncManager sets.
        public object INPUT_CNC_DATA
        {
            get { return this["INPUT_CNC_DATA"]; }
            set { this["INPUT_CNC_DATA"] = value; }
        }
    }
}
