using System;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// The implicit values 0 to 3 make All equal EqualityProfile|Product.
	/// </summary>
	[Flags]
	public enum StockArticleExpandMode
	{
		None,
		EqualityProfile,
		Product,
		All
	}
}
