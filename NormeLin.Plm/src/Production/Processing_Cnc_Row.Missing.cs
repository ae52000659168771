namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Written piece: the column names the workshop assistant's exported-label list (085) reads a cnc row by, for the
    /// bar id, MEF name, nesting and bar identifier of its tree rows. They are the columns ProcessingBarLabel.
    /// GetFromProcessingCncRow reads the same row by, so they hand on those names (whose own bodies did not come:
    /// reading one throws).
    /// </summary>
    public partial class Processing_Cnc_Row
    {
        public static string FLD_IDPRODUCTIONORDERPROCESSINGBAR => NormeLin.Plm.Feedback.Remnant_Label.BAR_ID;

        public static string FLD_CODE => NormeLin.Plm.Feedback.Feedback_Block_Man.MEF_NAM;

        public static string FLD_PRODUCTIONORDERCODE => NormeLin.Plm.Feedback.Remnant_Label.NES_BON;

        public static string FLD_BARCODE => NormeLin.Plm.Feedback.Remnant_Label.BAR_IDT;
    }
}
