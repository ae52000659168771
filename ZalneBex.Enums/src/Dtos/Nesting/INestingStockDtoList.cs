using System.Collections.Generic;

namespace ZalneBex.Nesting
{
	/// <summary>
	/// The nesting stock lines the back-end saved (BackendApiCallerNesting.SaveNestingStockList).
	/// </summary>
	public interface INestingStockDtoList : IList<NeststkDto>
	{
	}
}
