using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class ClearOrderDetailResultDto : IClearOrderDetailResultDto
	{
		public bool OrderCleared { get; set; }

		public List<int> OrderDetailsCleared { get; set; }
	}
}
