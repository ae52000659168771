using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of InventoryDto, in the order they were added.
	/// </summary>
	public class InventoryDtoList : List<InventoryDto>
	{
		public InventoryDtoList()
		{
		}

		public InventoryDtoList(IEnumerable<InventoryDto> collection) : base(collection)
		{
		}
	}
}
