using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A list of DeliveryDetailProjectDto, in the order they were added.
	/// </summary>
	public class DeliveryDetailProjectDtoList : List<DeliveryDetailProjectDto>
	{
		public DeliveryDetailProjectDtoList()
		{
		}

		public DeliveryDetailProjectDtoList(IEnumerable<DeliveryDetailProjectDto> collection) : base(collection)
		{
		}
	}
}
