using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public class GenerateTrackingLabelsArgsDto : IGenerateTrackingLabelsArgsDto
	{
		public string Guid { get; set; }
		public System.Collections.Generic.List<TrackingLabelsInfoDto> LabelsInfos { get; set; }

		public TrackingLabelBarcodeType BarcodeType { get; set; }
	}
}
