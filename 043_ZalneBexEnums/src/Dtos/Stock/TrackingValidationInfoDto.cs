namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class TrackingValidationInfoDto : ITrackingValidationInfoDto
	{
		public int CompanyId { get; set; }
		public double InputQuantity { get; set; }
		public double NestbarLength { get; set; }
		public int? NestbarMaterialId { get; set; }
		public int? NestbarProfileId { get; set; }
		public double NestbarRemnant { get; set; }
		public string TrackingNumber { get; set; }
	}
}
