/*
 * Kind of automatic stock comment: None (0, the default) or Drawing.
 */
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	public enum StockAutomaticCommentType
	{
		None,
		Drawing
	}
}
