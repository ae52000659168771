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
		PackagePreparation,
		// Other-version milestone that Jalvavel.Logic's DashboardService gives a drawing's delivery date; own value (chosen).
		DrawingDeliveryDate = 21
	}
}
