/*
 * Supplies StockInfoManager with two factory delegates, one for the options form manager and one
 * for the import object.
 */
using Jalvavel.Interfaces.Stock.BranoLia.Api;
using Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
	internal static class Helper
	{
		internal static StockInfoManager.FormOptionsInitializer GetFormOptionsInitializer()
		{
			// Each call to the returned delegate builds a fresh manager from the given options and
			// read-only flag.
			return (options, readOnly) => new FormImportStockInfoOptionsManager(options, readOnly);
		}
		internal static StockInfoManager.MetroStockImportInitializer GetMetroStockImportInitializer()
		{
			return () => new ImportStockInfo.Import();
		}
	}
}
