// Another version's certificate-tracking entity that the certify-trackings column builder (BuildStockColumns.CertificateTrackings) names its columns by; in no part, written from that caller.
using Jalvavel.Forms.Plm.Stock.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    // The screen (FormStockCertifyTrackingsManager) fills the grid with TrackingViewModel rows: the columns whose meaning is
    // plain are joined to those rows' properties; the others have no counterpart on the row (no DTO here holds them), so
    // each is only its own name (chosen, as EntityStockBooking's) and those columns stay empty.
    internal static class EntityCertificateTracking
    {
        // The grid's one editable check column: the check the select/unselect/invert buttons set.
        internal const string IsBulk = nameof(TrackingViewModel.Selected);
        internal const string Type = nameof(TrackingViewModel.CertificateTypeDisplayText);
        internal const string Title = nameof(TrackingViewModel.CertificateNumber);
        // The heat-list cell holds a HeatValueList.
        internal const string CodeHeats = nameof(TrackingViewModel.HeatValueList);
        internal const string CodeProductComplete = nameof(TrackingViewModel.ProductName);
        internal const string StockNumber = nameof(TrackingViewModel.Number);
        internal const string Status = nameof(TrackingViewModel.Status);
        internal const string StockQty = nameof(TrackingViewModel.Quantity);
        internal const string StringCreation = nameof(StringCreation);
        internal const string IssueNumber = nameof(IssueNumber);
        internal const string StockFormat = nameof(StockFormat);
        internal const string IssueQty = nameof(IssueQty);
        internal const string StockReleaseDate = nameof(StockReleaseDate);
        internal const string IssueReleaseDate = nameof(IssueReleaseDate);
    }
}
