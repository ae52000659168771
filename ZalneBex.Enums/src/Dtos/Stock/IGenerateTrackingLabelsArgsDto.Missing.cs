using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The arguments of a tracking label print as the print screens fill them (Jalvavel.Forms.Plm's
	/// FormStockPrintTrackingsManager, the workshop assistant's LabelsManager): the labels and the barcode type.
	/// </summary>
	public interface IGenerateTrackingLabelsArgsDto
	{
		System.Collections.Generic.List<TrackingLabelsInfoDto> LabelsInfos { get; set; }

		TrackingLabelBarcodeType BarcodeType { get; set; }
	}
}
