using System.Collections.Generic;

namespace ZalneBex.Nesting
{
	/// <summary>
	/// The nesting stock lines the back-end saved (BackendApiCallerNesting.SaveNestingStockList: empty, or filled from
	/// the client's answer).
	/// </summary>
	public class NestingStockDtoList : List<NeststkDto>, INestingStockDtoList
	{
		public NestingStockDtoList()
		{
		}

		public NestingStockDtoList(IEnumerable<NeststkDto> collection) : base(collection)
		{
		}
	}
}
