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
		// The nest bar's other details that 053's StockInterfaceHelper sends with a tracking number to be checked (ValidateTracking); carried in the request as they are.
		public int CuttingSheetNumber { get; set; }
		public string NestbarProfileName { get; set; }
		public string NestbarMaterialName { get; set; }
		public int? NestbarTreatmentId { get; set; }
		public string NestbarTreatmentName { get; set; }
		public int NestbarId { get; set; }
		public int NestbarIdt { get; set; }
		public string FabjobName { get; set; }
		public double ScrapMaxLength { get; set; }
	}
}
