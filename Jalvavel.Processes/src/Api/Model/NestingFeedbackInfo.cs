using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Processes.Api.Model
{
    /// <summary>
    /// The feedback of one nested piece that a caller sends to the stock traceability back-end
    /// (BackendApiCallerStockMgr.GetPcsStockInfoList, ValidateTrackingId).
    /// </summary>
    public class NestingFeedbackInfo : INestingFeedbackInfo
    {
        public int PcsId { get; set; }

        public int InputQuantity { get; set; }

        public string FabjobName { get; set; }
        public double NestingBarLength { get; set; }
        public double NestingBarRemnant { get; set; }
        public string NestingProfileName { get; set; }
        public string NestingMaterialName { get; set; }

        public int NestingBarId { get; set; }
        public int NestingBarIdt { get; set; }

        public int NestingCuttingSheet { get; set; }
    }
}
