/*
 * Declares creating stock label reports from a sequence of labels, with a flag for QR code
 * management, returning the created labels as a list.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Documents;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

internal interface IReportRepository
{
  List<IReportStockLabel> CreateReportStockLabels(
    IEnumerable<IReportStockLabel> reportStockLabels,
    bool qrCodeManagement);
}
