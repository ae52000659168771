using Jalvavel.Processes.Api.Model.Interfaces;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    // A feedback row is the nesting feedback that the stock checks (IStockValidationContext, 112's
    // WaHelper) are given: each value is read from the row's column of the same meaning (the bar's
    // remnant is its chute).
    public partial class View_Feedback_Man_Row : INestingFeedbackInfo
    {
        public int PcsId => PCS_ID.ToInt32(0);

        public int InputQuantity => INPUT_QTY.ToInt32(0);

        public string FabjobName => MEF_NAM.ToString();

        public double NestingBarLength => NESTING_BAR_LEN.ToDouble(0);

        public double NestingBarRemnant => NESTING_BAR_CHU.ToDouble(0);

        public string NestingProfileName => NESTING_PRF_NAM.ToString();

        public string NestingMaterialName => NESTING_MAT_NAM.ToString();

        public int NestingBarId => NESTING_BAR_ID.ToInt32(0);
    }
}
