// The part's material and treatment id columns of the feedback view, written from their caller (085's manual bar question presets the bar's material and treatment from them, as it does its profile from PART_PRF_ID); each reads the view's column of its name, as the columns of View_Feedback_Man_Row.Columns.cs do.
namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        public object PART_MAT_ID
        {
            get { return this["PART_MAT_ID"]; }
            set { this["PART_MAT_ID"] = value; }
        }

        public object PART_TRT_ID
        {
            get { return this["PART_TRT_ID"]; }
            set { this["PART_TRT_ID"] = value; }
        }
    }
}
