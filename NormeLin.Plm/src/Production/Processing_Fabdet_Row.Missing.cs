namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Columns of the fabrication-detail rows that the Brinolor feedback import (051, another version) filters by name;
    /// each reads the column of its name, as View_Feedback_Man_Row.Mobile.Missing.cs does.
    /// </summary>
    public partial class Processing_Fabdet_Row
    {
        public object MEF_NUM
        {
            get { return this["MEF_NUM"]; }
            set { this["MEF_NUM"] = value; }
        }

        public object PROJECT
        {
            get { return this["PROJECT"]; }
            set { this["PROJECT"] = value; }
        }

        public object SECTION
        {
            get { return this["SECTION"]; }
            set { this["SECTION"] = value; }
        }

        public object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }

        public object FEEDBACK_ID
        {
            get { return this["FEEDBACK_ID"]; }
            set { this["FEEDBACK_ID"] = value; }
        }
    }
}
