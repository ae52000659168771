namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Customer is 0.
	/// </summary>
	public enum AddressType
	{
		Customer,
		SubContractor,
		Supplier,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Delivery = 3,
		Invoice = 4
	}
}
