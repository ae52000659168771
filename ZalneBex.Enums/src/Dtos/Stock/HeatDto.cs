namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class HeatDto : IHeatDto
	{
		public int Id { get; set; }
		public int TrackingId { get; set; }
		public int ProductionBatchId { get; set; }

		public string CheckNumber { get; set; }

		public string Number { get; set; }
	}
}
