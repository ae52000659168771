// Members of another version that 085's current-jobs list (FormListCurrentProductionJobsManager, EmployeeJobDetail) reads and writes on the view's rows; written from those callers.
namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        /// <summary>The quantity of the row's checking job, the view's column of its name (the current-jobs list seeds the partial quantity from it and stores the entered quantity in it).</summary>
        public object CHJ_QTY
        {
            get { return this["CHJ_QTY"]; }
            set { this["CHJ_QTY"] = value; }
        }

        /// <summary>The part's painting, the view's column of its name (as BUNDLE_PNT_NAM and NESTING_PNT_NAM).</summary>
        public object PART_PNT_NAM
        {
            get { return this["PART_PNT_NAM"]; }
            set { this["PART_PNT_NAM"] = value; }
        }

        /// <summary>
        /// The job quantity the row held when the current-jobs list opened (its manager sets it from CHJ_QTY); the job
        /// detail's quantity cap adds it back to what is still open.
        /// </summary>
        public int PartialProductionQuantity { get; set; }
    }
}
