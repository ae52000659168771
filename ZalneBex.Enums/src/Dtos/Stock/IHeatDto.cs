namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IHeatDto : IDto
	{
		int Id { get; set; }
		int TrackingId { get; set; }

		int ProductionBatchId { get; set; }

		// HeatDto's heat and certificate numbers, which 141's heat view model reads and writes through this interface.
		string Number { get; set; }

		string CheckNumber { get; set; }
	}
}
