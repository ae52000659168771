/*
 * Stock parameters shared across companies, exposing one integer definition.
 */
using ObvaTec.Parameters;

namespace Jalvavel.Stock.Lib.Parameters;

public class StockGlobalParameters : ApplicationParameters
{
	/// <summary>
	/// Expression-bodied, so Get&lt;int&gt; runs with this fixed key on every read.
	/// </summary>
	public ApplicationParameterDefinition<int> StockDefaultValuationUnitId => Get<int>("19000");
}
