namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// The columns of the manual feedback view that its callers in NormeLin.Plm and
    /// Jalvavel.Processes.Plm read and write, each under its own column name.
    /// </summary>
    public partial class View_Feedback_Man_Row
    {
        public object AUTO_CTL
        {
            get { return this["AUTO_CTL"]; }
            set { this["AUTO_CTL"] = value; }
        }

        public object BUNDLE_BDL_ORD
        {
            get { return this["BUNDLE_BDL_ORD"]; }
            set { this["BUNDLE_BDL_ORD"] = value; }
        }

        public object BUNDLE_LEN
        {
            get { return this["BUNDLE_LEN"]; }
            set { this["BUNDLE_LEN"] = value; }
        }

        public object BUNDLE_MAT_NAM
        {
            get { return this["BUNDLE_MAT_NAM"]; }
            set { this["BUNDLE_MAT_NAM"] = value; }
        }

        public object BUNDLE_NES_BON
        {
            get { return this["BUNDLE_NES_BON"]; }
            set { this["BUNDLE_NES_BON"] = value; }
        }

        public object BUNDLE_PNT_NAM
        {
            get { return this["BUNDLE_PNT_NAM"]; }
            set { this["BUNDLE_PNT_NAM"] = value; }
        }

        public object BUNDLE_PRF_NAM
        {
            get { return this["BUNDLE_PRF_NAM"]; }
            set { this["BUNDLE_PRF_NAM"] = value; }
        }

        public object BUNDLE_QTY
        {
            get { return this["BUNDLE_QTY"]; }
            set { this["BUNDLE_QTY"] = value; }
        }

        public object BUNDLE_TRT_NAM
        {
            get { return this["BUNDLE_TRT_NAM"]; }
            set { this["BUNDLE_TRT_NAM"] = value; }
        }

        public object CHECKING_QTY
        {
            get { return this["CHECKING_QTY"]; }
            set { this["CHECKING_QTY"] = value; }
        }

        public object CHJ_DES
        {
            get { return this["CHJ_DES"]; }
            set { this["CHJ_DES"] = value; }
        }

        public object CHJ_ID
        {
            get { return this["CHJ_ID"]; }
            set { this["CHJ_ID"] = value; }
        }

        public object CHJ_SUPPLIER
        {
            get { return this["CHJ_SUPPLIER"]; }
            set { this["CHJ_SUPPLIER"] = value; }
        }

        public object CHJ_TRA
        {
            get { return this["CHJ_TRA"]; }
            set { this["CHJ_TRA"] = value; }
        }

        public object CNC_SENT
        {
            get { return this["CNC_SENT"]; }
            set { this["CNC_SENT"] = value; }
        }

        public object INPUT_BAR_CHU
        {
            get { return this["INPUT_BAR_CHU"]; }
            set { this["INPUT_BAR_CHU"] = value; }
        }

        public object INPUT_BAR_LEN
        {
            get { return this["INPUT_BAR_LEN"]; }
            set { this["INPUT_BAR_LEN"] = value; }
        }

        public object INPUT_CST
        {
            get { return this["INPUT_CST"]; }
            set { this["INPUT_CST"] = value; }
        }

        public object INPUT_DES
        {
            get { return this["INPUT_DES"]; }
            set { this["INPUT_DES"] = value; }
        }

        // A check state, as the feedback screens and sums read and write it.
        public System.Windows.Forms.CheckState INPUT_DONE
        {
            get { return (System.Windows.Forms.CheckState)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this["INPUT_DONE"], 0); }
            set { this["INPUT_DONE"] = value; }
        }

        public object INPUT_EMP_ID
        {
            get { return this["INPUT_EMP_ID"]; }
            set { this["INPUT_EMP_ID"] = value; }
        }

        public object INPUT_QTY
        {
            get { return this["INPUT_QTY"]; }
            set { this["INPUT_QTY"] = value; }
        }

        public object INPUT_SUPPLIER
        {
            get { return this["INPUT_SUPPLIER"]; }
            set { this["INPUT_SUPPLIER"] = value; }
        }

        public object INPUT_TIM
        {
            get { return this["INPUT_TIM"]; }
            set { this["INPUT_TIM"] = value; }
        }

        public object MEF_ID
        {
            get { return this["MEF_ID"]; }
            set { this["MEF_ID"] = value; }
        }

        public object MEF_NAM
        {
            get { return this["MEF_NAM"]; }
            set { this["MEF_NAM"] = value; }
        }

        public object NESTING_BAR_CHU_PLO_LEN
        {
            get { return this["NESTING_BAR_CHU_PLO_LEN"]; }
            set { this["NESTING_BAR_CHU_PLO_LEN"] = value; }
        }

        public object NESTING_BAR_CHU_PLO_NAM
        {
            get { return this["NESTING_BAR_CHU_PLO_NAM"]; }
            set { this["NESTING_BAR_CHU_PLO_NAM"] = value; }
        }

        public object NESTING_BAR_CHU_PLO_QTY
        {
            get { return this["NESTING_BAR_CHU_PLO_QTY"]; }
            set { this["NESTING_BAR_CHU_PLO_QTY"] = value; }
        }

        public object NESTING_BAR_CHU_PLO_REUSABLE
        {
            get { return this["NESTING_BAR_CHU_PLO_REUSABLE"]; }
            set { this["NESTING_BAR_CHU_PLO_REUSABLE"] = value; }
        }

        public object NESTING_BAR_CHU_PLO_WDT
        {
            get { return this["NESTING_BAR_CHU_PLO_WDT"]; }
            set { this["NESTING_BAR_CHU_PLO_WDT"] = value; }
        }

        public object NESTING_BAR_CTL
        {
            get { return this["NESTING_BAR_CTL"]; }
            set { this["NESTING_BAR_CTL"] = value; }
        }

        public object NESTING_BAR_ID
        {
            get { return this["NESTING_BAR_ID"]; }
            set { this["NESTING_BAR_ID"] = value; }
        }

        public object NESTING_BAR_IDT
        {
            get { return this["NESTING_BAR_IDT"]; }
            set { this["NESTING_BAR_IDT"] = value; }
        }

        public object NESTING_BAR_LEN
        {
            get { return this["NESTING_BAR_LEN"]; }
            set { this["NESTING_BAR_LEN"] = value; }
        }

        public object NESTING_BAR_RIB_MAX
        {
            get { return this["NESTING_BAR_RIB_MAX"]; }
            set { this["NESTING_BAR_RIB_MAX"] = value; }
        }

        public object NESTING_MAT_ID
        {
            get { return this["NESTING_MAT_ID"]; }
            set { this["NESTING_MAT_ID"] = value; }
        }

        public object NESTING_MAT_NAM
        {
            get { return this["NESTING_MAT_NAM"]; }
            set { this["NESTING_MAT_NAM"] = value; }
        }

        public object NESTING_NES_BON
        {
            get { return this["NESTING_NES_BON"]; }
            set { this["NESTING_NES_BON"] = value; }
        }

        public object NESTING_PNT_NAM
        {
            get { return this["NESTING_PNT_NAM"]; }
            set { this["NESTING_PNT_NAM"] = value; }
        }

        public object NESTING_PRF_ID
        {
            get { return this["NESTING_PRF_ID"]; }
            set { this["NESTING_PRF_ID"] = value; }
        }

        public object NESTING_PRF_NAM
        {
            get { return this["NESTING_PRF_NAM"]; }
            set { this["NESTING_PRF_NAM"] = value; }
        }

        public object NESTING_TRT_ID
        {
            get { return this["NESTING_TRT_ID"]; }
            set { this["NESTING_TRT_ID"] = value; }
        }

        public object NESTING_TRT_NAM
        {
            get { return this["NESTING_TRT_NAM"]; }
            set { this["NESTING_TRT_NAM"] = value; }
        }

        // A check state, as the feedback screens and sums read and write it.
        public System.Windows.Forms.CheckState PARTIAL_PRODUCTION_CHECK
        {
            get { return (System.Windows.Forms.CheckState)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this["PARTIAL_PRODUCTION_CHECK"], 0); }
            set { this["PARTIAL_PRODUCTION_CHECK"] = value; }
        }

        public object PART_ASS_ID
        {
            get { return this["PART_ASS_ID"]; }
            set { this["PART_ASS_ID"] = value; }
        }

        public object PART_ASS_NAM
        {
            get { return this["PART_ASS_NAM"]; }
            set { this["PART_ASS_NAM"] = value; }
        }

        public object PART_COM_ID
        {
            get { return this["PART_COM_ID"]; }
            set { this["PART_COM_ID"] = value; }
        }

        public object PART_COM_NAM
        {
            get { return this["PART_COM_NAM"]; }
            set { this["PART_COM_NAM"] = value; }
        }

        public object PART_DWG_ID
        {
            get { return this["PART_DWG_ID"]; }
            set { this["PART_DWG_ID"] = value; }
        }

        public object PART_DWG_NAM
        {
            get { return this["PART_DWG_NAM"]; }
            set { this["PART_DWG_NAM"] = value; }
        }

        public object PART_KEYDI_ID
        {
            get { return this["PART_KEYDI_ID"]; }
            set { this["PART_KEYDI_ID"] = value; }
        }

        public object PART_KEYRI_ID
        {
            get { return this["PART_KEYRI_ID"]; }
            set { this["PART_KEYRI_ID"] = value; }
        }

        public object PART_NED_ID
        {
            get { return this["PART_NED_ID"]; }
            set { this["PART_NED_ID"] = value; }
        }

        public object PART_PCE_ID
        {
            get { return this["PART_PCE_ID"]; }
            set { this["PART_PCE_ID"] = value; }
        }

        public object PART_PCE_LEN
        {
            get { return this["PART_PCE_LEN"]; }
            set { this["PART_PCE_LEN"] = value; }
        }

        public object PART_PCE_NAM
        {
            get { return this["PART_PCE_NAM"]; }
            set { this["PART_PCE_NAM"] = value; }
        }

        public object PART_PREASSI_ID
        {
            get { return this["PART_PREASSI_ID"]; }
            set { this["PART_PREASSI_ID"] = value; }
        }

        public object PART_PRF_NAM
        {
            get { return this["PART_PRF_NAM"]; }
            set { this["PART_PRF_NAM"] = value; }
        }

        public object PCN_ID
        {
            get { return this["PCN_ID"]; }
            set { this["PCN_ID"] = value; }
        }

        public object PCS_ID
        {
            get { return this["PCS_ID"]; }
            set { this["PCS_ID"] = value; }
        }

        public object PCS_TIM
        {
            get { return this["PCS_TIM"]; }
            set { this["PCS_TIM"] = value; }
        }

        public object PDE_ID
        {
            get { return this["PDE_ID"]; }
            set { this["PDE_ID"] = value; }
        }

        public object PDE_TYP
        {
            get { return this["PDE_TYP"]; }
            set { this["PDE_TYP"] = value; }
        }

        public object PMB_ID
        {
            get { return this["PMB_ID"]; }
            set { this["PMB_ID"] = value; }
        }

        public object REMAINING_QTY
        {
            get { return this["REMAINING_QTY"]; }
            set { this["REMAINING_QTY"] = value; }
        }

        public object SCHEDULE_DATE
        {
            get { return this["SCHEDULE_DATE"]; }
            set { this["SCHEDULE_DATE"] = value; }
        }

        public object SCHEDULE_ORD
        {
            get { return this["SCHEDULE_ORD"]; }
            set { this["SCHEDULE_ORD"] = value; }
        }

        public object WS_IS_ASSEMBLY
        {
            get { return this["WS_IS_ASSEMBLY"]; }
            set { this["WS_IS_ASSEMBLY"] = value; }
        }

        public object WS_IS_SUBASSEMBLY
        {
            get { return this["WS_IS_SUBASSEMBLY"]; }
            set { this["WS_IS_SUBASSEMBLY"] = value; }
        }

        public object WS_NEXT
        {
            get { return this["WS_NEXT"]; }
            set { this["WS_NEXT"] = value; }
        }
    }
}
