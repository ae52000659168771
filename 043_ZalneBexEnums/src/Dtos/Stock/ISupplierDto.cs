namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier.
	/// </summary>
	public interface ISupplierDto
	{
	}
}
