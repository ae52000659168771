/*
 * Declares the creation of stock label reports from input labels, with a QR code management flag
 * that every call must pass.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Services.Base
{
    internal interface IReportService
    {
        List<IReportStockLabel> CreateReportStockLabels(IEnumerable<IReportStockLabel> reportStockLabels, bool qrCodeManagement);
    }
}
