using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ITrackingBarcodeArgsDto
	{
		DateTime DateTime { get; set; }
		double Length { get; set; }
		int LocationId { get; set; }
		int? PlateOffcutId { get; set; }
		int? TrackingId { get; set; }
		double Width { get; set; }

		TrackingExpandMode ExpandMode { get; set; }
	}
}
