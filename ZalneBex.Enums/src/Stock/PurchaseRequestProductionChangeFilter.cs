/*
 * Purchase request filter on production changes: None (0), only unchanged or only changed.
 */
namespace ZalneBex.Enums.Stock
{
	public enum PurchaseRequestProductionChangeFilter
	{
		None,
		OnlyNoChanges,
		OnlyChanged
	}
}
