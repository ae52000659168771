namespace ZalneBex.Nesting
{
	/// <summary>
	/// A plate offcut (StockManagementApiClient, NestingApiClient).
	/// </summary>
	public class PlateOffcutDto : IPlateOffcutDto
	{
		public int Id { get; set; }

		public double Length { get; set; }

		public int MaterialId { get; set; }

		public string Name { get; set; }

		public int ProfileId { get; set; }

		public int Reusable { get; set; }

		public string TrackingNumber { get; set; }

		public int? TreatmentId { get; set; }

		public double? Weight { get; set; }

		public double Width { get; set; }
	}
}
