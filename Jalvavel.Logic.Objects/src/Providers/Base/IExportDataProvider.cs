/*
 * Takes export stock auxiliary data and returns an object of the same interface type.
 */
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IExportDataProvider {
		IExportStockAuxData GetAuxData(IExportStockAuxData dataInp);
	}
}
