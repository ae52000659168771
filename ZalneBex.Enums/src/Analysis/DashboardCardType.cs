namespace ZalneBex.Enums.Analysis
{
	/// <summary>
	/// Top-level dashboard card category.
	/// </summary>
	public enum DashboardCardType
	{
		Project,
		Production,
		Shipping,
		Stock,
		// Other-version card kinds (one per planned item) that Jalvavel.Logic's DashboardService gives its cards; own values (chosen).
		Drawing = 4,
		Phase = 5,
		Job = 6,
		Fabjob = 7,
		ShippingCarriage = 8,
		ShippingShipment = 9,
		ShippingPackage = 10,
		SuppliesOrder = 11
	}
}
