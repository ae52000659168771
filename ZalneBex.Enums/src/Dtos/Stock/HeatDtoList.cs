using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of HeatDto, in the order they were added.
	/// </summary>
	public class HeatDtoList : List<HeatDto>
	{
		public HeatDtoList()
		{
		}

		public HeatDtoList(IEnumerable<HeatDto> collection) : base(collection)
		{
		}
	}
}
