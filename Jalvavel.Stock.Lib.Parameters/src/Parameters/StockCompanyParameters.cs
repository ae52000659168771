/*
 * Stock parameters for one company, keyed by its integer id.
 */
using ObvaTec.Parameters;

namespace Jalvavel.Stock.Lib.Parameters;

public class StockCompanyParameters(int companyId) : ApplicationParameters<int>(companyId)
{
}
