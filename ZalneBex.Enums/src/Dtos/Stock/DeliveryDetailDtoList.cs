using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of DeliveryDetailDto, in the order they were added.
	/// </summary>
	public class DeliveryDetailDtoList : List<DeliveryDetailDto>
	{
		public DeliveryDetailDtoList()
		{
		}

		public DeliveryDetailDtoList(IEnumerable<DeliveryDetailDto> collection) : base(collection)
		{
		}
	}
}
