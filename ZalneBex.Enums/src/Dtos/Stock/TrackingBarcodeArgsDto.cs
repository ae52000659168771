using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class TrackingBarcodeArgsDto : ITrackingBarcodeArgsDto
	{
		public DateTime DateTime { get; set; }
		public double Length { get; set; }
		public int LocationId { get; set; }
		public int? PlateOffcutId { get; set; }
		public int? TrackingId { get; set; }
		public double Width { get; set; }
		public TrackingExpandMode ExpandMode { get; set; }
	}
}
