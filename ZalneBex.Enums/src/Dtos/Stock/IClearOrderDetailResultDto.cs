using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IClearOrderDetailResultDto
	{
		bool OrderCleared { get; set; }

		List<int> OrderDetailsCleared { get; set; }
	}
}
