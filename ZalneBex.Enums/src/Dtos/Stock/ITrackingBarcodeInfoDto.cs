using ZalneBex.Base;
using ZalneBex.Nesting;

namespace ZalneBex.Stock
{
	/// <summary>
	/// What the stock back-end reads from a tracking barcode.
	/// </summary>
	public interface ITrackingBarcodeInfoDto
	{
		double Length { get; set; }
		LocationDto Location { get; set; }
		PlateOffcutDto PlateOffcut { get; set; }
		TrackingDto Tracking { get; set; }
		double Width { get; set; }
	}
}
