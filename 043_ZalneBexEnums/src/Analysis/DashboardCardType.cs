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
		Stock
	}
}
