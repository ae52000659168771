/*
 * Declares one operation that takes export auxiliary stock data and returns an object of the same
 * interface type.
 */
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

internal interface IExportDataRepository
{
  IExportStockAuxData GetAuxData(IExportStockAuxData dataInp);
}
