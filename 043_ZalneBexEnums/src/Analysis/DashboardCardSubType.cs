namespace ZalneBex.Enums.Analysis
{
	/// <summary>
	/// Milestone kinds shown on dashboard cards. Values follow declaration order, so reordering
	/// changes stored numbers.
	/// </summary>
	public enum DashboardCardSubType
	{
		ProjectStart,
		ProjectEnd,
		DrawingStart,
		DrawingEnd,
		JobProduction,
		JobDelivery,
		FabjobStart,
		FabjobEnd,
		CarriageDepartureForecast,
		ShipmentDepartureForecast,
		PackageDepartureForecast,
		Order,
		ProjectProductionStart,
		ProjectProductionEnd,
		DrawingProductionStart,
		DrawingProductionEnd,
		PhaseProductionStart,
		PhaseProductionEnd,
		CarriagePreparation,
		ShipmentPreparation,
		PackagePreparation
	}
}
