using System;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// Columns of the feedback view that the mobile REST service's mappers (145, another version) read; each reads
    /// the view's column of its name, as the columns of View_Feedback_Man_Row.Columns.cs do.
    /// </summary>
    public partial class View_Feedback_Man_Row
    {
        public object BUNDLE_BDL_ID
        {
            get { return this["BUNDLE_BDL_ID"]; }
            set { this["BUNDLE_BDL_ID"] = value; }
        }

        public object BUNDLE_NES_ID
        {
            get { return this["BUNDLE_NES_ID"]; }
            set { this["BUNDLE_NES_ID"] = value; }
        }

        public object INPUT_END_DATE
        {
            get { return this["INPUT_END_DATE"]; }
            set { this["INPUT_END_DATE"] = value; }
        }

        public object INPUT_LOC_ID_RMT
        {
            get { return this["INPUT_LOC_ID_RMT"]; }
            set { this["INPUT_LOC_ID_RMT"] = value; }
        }

        public object INPUT_LOC_RMT
        {
            get { return this["INPUT_LOC_RMT"]; }
            set { this["INPUT_LOC_RMT"] = value; }
        }

        public object INPUT_STR_ID_RMT
        {
            get { return this["INPUT_STR_ID_RMT"]; }
            set { this["INPUT_STR_ID_RMT"] = value; }
        }

        public object INPUT_STR_RMT
        {
            get { return this["INPUT_STR_RMT"]; }
            set { this["INPUT_STR_RMT"] = value; }
        }

        public object MEF_LCK
        {
            get { return this["MEF_LCK"]; }
            set { this["MEF_LCK"] = value; }
        }

        public object NESTING_BAR_CHU
        {
            get { return this["NESTING_BAR_CHU"]; }
            set { this["NESTING_BAR_CHU"] = value; }
        }

        public object NESTING_BAR_GUID
        {
            get { return this["NESTING_BAR_GUID"]; }
            set { this["NESTING_BAR_GUID"] = value; }
        }

        public object NESTING_BAR_PLO_ID
        {
            get { return this["NESTING_BAR_PLO_ID"]; }
            set { this["NESTING_BAR_PLO_ID"] = value; }
        }

        public object NESTING_BAR_PLO_NAM
        {
            get { return this["NESTING_BAR_PLO_NAM"]; }
            set { this["NESTING_BAR_PLO_NAM"] = value; }
        }

        public object NESTING_MEF_PRI
        {
            get { return this["NESTING_MEF_PRI"]; }
            set { this["NESTING_MEF_PRI"] = value; }
        }

        public object NESTING_NES_ID
        {
            get { return this["NESTING_NES_ID"]; }
            set { this["NESTING_NES_ID"] = value; }
        }

        public object PARTIAL_PROD_QTY
        {
            get { return this["PARTIAL_PROD_QTY"]; }
            set { this["PARTIAL_PROD_QTY"] = value; }
        }

        public object PART_FAS_ID
        {
            get { return this["PART_FAS_ID"]; }
            set { this["PART_FAS_ID"] = value; }
        }

        public object PART_FAS_NAM
        {
            get { return this["PART_FAS_NAM"]; }
            set { this["PART_FAS_NAM"] = value; }
        }

        public object PART_JOB_ID
        {
            get { return this["PART_JOB_ID"]; }
            set { this["PART_JOB_ID"] = value; }
        }

        public object PART_JOB_NAM
        {
            get { return this["PART_JOB_NAM"]; }
            set { this["PART_JOB_NAM"] = value; }
        }

        public object PART_MAT_NAM
        {
            get { return this["PART_MAT_NAM"]; }
            set { this["PART_MAT_NAM"] = value; }
        }

        public object PART_PCE_DEG_PREP_LABEL
        {
            get { return this["PART_PCE_DEG_PREP_LABEL"]; }
            set { this["PART_PCE_DEG_PREP_LABEL"] = value; }
        }

        public object PART_PCE_WDT
        {
            get { return this["PART_PCE_WDT"]; }
            set { this["PART_PCE_WDT"] = value; }
        }

        public object PART_PRF_ID
        {
            get { return this["PART_PRF_ID"]; }
            set { this["PART_PRF_ID"] = value; }
        }

        public object PART_TRT_NAM
        {
            get { return this["PART_TRT_NAM"]; }
            set { this["PART_TRT_NAM"] = value; }
        }

        public object PCS_QTY
        {
            get { return this["PCS_QTY"]; }
            set { this["PCS_QTY"] = value; }
        }

        public object PREVIOUS_MONITOR_OUTPUT_QTY
        {
            get { return this["PREVIOUS_MONITOR_OUTPUT_QTY"]; }
            set { this["PREVIOUS_MONITOR_OUTPUT_QTY"] = value; }
        }

        public object PREVIOUS_MONITOR_QTY
        {
            get { return this["PREVIOUS_MONITOR_QTY"]; }
            set { this["PREVIOUS_MONITOR_QTY"] = value; }
        }

        public object PREVIOUS_QTY
        {
            get { return this["PREVIOUS_QTY"]; }
            set { this["PREVIOUS_QTY"] = value; }
        }

        public object SCHEDULE_INFO
        {
            get { return this["SCHEDULE_INFO"]; }
            set { this["SCHEDULE_INFO"] = value; }
        }

        public object SUP_NAM
        {
            get { return this["SUP_NAM"]; }
            set { this["SUP_NAM"] = value; }
        }

        public object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }

        public object WS_NAM
        {
            get { return this["WS_NAM"]; }
            set { this["WS_NAM"] = value; }
        }

        public object PART_ANY_DOC
        {
            get { return this["PART_ANY_DOC"]; }
            set { this["PART_ANY_DOC"] = value; }
        }

        public object NESTING_ANY_DOC
        {
            get { return this["NESTING_ANY_DOC"]; }
            set { this["NESTING_ANY_DOC"] = value; }
        }

        public object PART_INDEX
        {
            get { return this["PART_INDEX"]; }
            set { this["PART_INDEX"] = value; }
        }

        private GuidAssemblyList guidAssemblies;

        /// <summary>
        /// The GUID assemblies of the row's processing, loaded once as GuidAssemblyList loads them for the feedback view
        /// (085's feedback screen keeps its selections in them, 145's time tracking stores the first one on the job).
        /// </summary>
        public GuidAssemblyList GuidAssemblies => guidAssemblies ??= GuidAssemblyList.LoadAssemblies(PCS_ID.ToInt32(0));

        /// <summary>The partial production job the row's input goes to (085's feedback screen and 145's repository set it; above 0 when chosen).</summary>
        public int PartialProductionJobId { get; set; }

        /// <summary>The employee of the row's checking (145's repository filters by it); no part shows its column.</summary>
        public int EmpId_Checking => throw new NotSupportedException("View_Feedback_Man_Row.EmpId_Checking: no part gives its column.");

        /// <summary>The remaining and total quantities as one preformatted text (145's mappers hand it on to the mobile part); no part shows its format.</summary>
        public string RemainingAndTotalQty => throw new NotSupportedException("View_Feedback_Man_Row.RemainingAndTotalQty: no part gives its format.");
    }
}
