/*
 * Kinds of inventory error: date, negative quantity or booked quantity, valued 0 to 2.
 */
namespace ZalneBex.Enums.Stock
{
	public enum InventoryError
	{
		InventoryDateError,
		NegativeQuantityError,
		BookedQuantityError
	}
}
