// ToNestingFeedbackInfo, written from its callers (053's StockInterfaceHelper sends the row to the stock traceability back-end as a NestingFeedbackInfo).
using Jalvavel.Processes.Api.Model;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        // The row's nesting feedback (INestingFeedbackInfo) copied into the object the back-end calls take.
        public NestingFeedbackInfo ToNestingFeedbackInfo()
        {
            return new NestingFeedbackInfo
            {
                PcsId = PcsId,
                InputQuantity = InputQuantity,
                FabjobName = FabjobName,
                NestingBarLength = NestingBarLength,
                NestingBarRemnant = NestingBarRemnant,
                NestingProfileName = NestingProfileName,
                NestingMaterialName = NestingMaterialName,
                NestingBarId = NestingBarId,
                NestingBarIdt = NestingBarIdt,
                NestingCuttingSheet = NestingCuttingSheet
            };
        }
    }
}
