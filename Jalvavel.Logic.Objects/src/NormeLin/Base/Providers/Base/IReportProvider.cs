/*
 * Creates report stock labels from the given labels, with a flag for QR code management.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace NormeLin.Base.Providers.Base
{
    public interface IReportProvider
    {
        List<IReportStockLabel> CreateReportStockLabels(IEnumerable<IReportStockLabel> reportStockLabels, bool qrCodeManagement);
    }
}
