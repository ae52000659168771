namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ITrackingValidationInfoDto
	{
		int CompanyId { get; set; }
		double InputQuantity { get; set; }
		double NestbarLength { get; set; }
		int? NestbarMaterialId { get; set; }
		int? NestbarProfileId { get; set; }
		double NestbarRemnant { get; set; }
		string TrackingNumber { get; set; }
	}
}
