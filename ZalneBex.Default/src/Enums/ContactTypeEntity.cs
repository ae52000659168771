namespace ZalneBex.Default.Enums;

/// <summary>
/// Values are explicit, so keep them stable.
/// </summary>
public enum ContactTypeEntity
{
	Customer = 0,
	Supplier = 1,
	Blueprint = 2,
	// Other-version members that 035's ContactRepository names (chosen values).
	StockAr = 3,
	StockTin = 4,
	StockAp = 5
}
