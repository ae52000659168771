/*
 * Order filter on production changes: None (0), only unchanged orders or only changed orders.
 */
namespace ZalneBex.Enums.Stock
{
	public enum OrderProductionChangeFilter
	{
		None,
		OnlyNoChanges,
		OnlyChanged
	}
}
