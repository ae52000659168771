namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IHeatDto
	{
		int Id { get; set; }
		int TrackingId { get; set; }

		int ProductionBatchId { get; set; }
	}
}
