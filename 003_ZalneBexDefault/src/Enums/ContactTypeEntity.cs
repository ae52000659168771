namespace ZalneBex.Default.Enums;

/// <summary>
/// Values are explicit, so keep them stable.
/// </summary>
public enum ContactTypeEntity
{
	Customer = 0,
	Supplier = 1,
	Blueprint = 2
}
