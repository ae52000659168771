namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Customer is 0.
	/// </summary>
	public enum AddressType
	{
		Customer,
		SubContractor,
		Supplier
	}
}
