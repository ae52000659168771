using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of TrackingOriginDto, in the order they were added.
	/// </summary>
	public class TrackingOriginDtoList : List<TrackingOriginDto>
	{
		public TrackingOriginDtoList()
		{
		}

		public TrackingOriginDtoList(IEnumerable<TrackingOriginDto> collection) : base(collection)
		{
		}
	}
}
