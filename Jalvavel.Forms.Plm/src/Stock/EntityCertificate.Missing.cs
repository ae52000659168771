// Another version's certificate entity that the certificates column builder (BuildStockColumns.Certificates) names its columns by; in no part, written from that caller.
using Jalvavel.Forms.Plm.Stock.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    // The certificates screen (FormStockCertificatesManager) fills the grid with CertificateViewModel rows: the
    // acceptance certificate's number column is joined to the row's number; the action date has no counterpart on
    // the row, so it is only its own name (chosen, as EntityStockBooking's) and that column stays empty.
    internal static class EntityCertificate
    {
        internal const string SapCertificateNumber = nameof(CertificateViewModel.Number);
        internal const string Date = nameof(Date);
    }
}
