/*
 * Binds the global and per-company parameter types to the Stock backend application.
 */
using ObvaTec.Enums;
using ObvaTec.Parameters;

namespace Jalvavel.Stock.Lib.Parameters;

public class StockParameters() : DataBaseApplicationParameters<StockGlobalParameters, StockCompanyParameters>(BackendApplication.Stock)
{
}
