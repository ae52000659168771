namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Columns of a checking detail that the workshop assistant's feedback screen (085, its pieces of another naming)
    /// reads when it divides a shared job: the detail's key and its employee; each reads the column of its name, as
    /// the other columns of this row do.
    /// </summary>
    public partial class CheckingProductionDetail_Row
    {
        public object CHD_ID
        {
            get { return this["CHD_ID"]; }
            set { this["CHD_ID"] = value; }
        }

        public object EMP_ID
        {
            get { return this["EMP_ID"]; }
            set { this["EMP_ID"] = value; }
        }
    }
}
