namespace ZalneBex.Stock
{
	/// <summary>
	/// One entry of a tracking label print: the tracking, how many copies, and the size, location and offcut to print
	/// in place of the tracking's own when set (Jalvavel.Logic's TrackingService.GenerateTrackingLabels; the print
	/// screen fills it).
	/// </summary>
	public class TrackingLabelsInfoDto
	{
		public int TrackingId { get; set; }
		public int Copies { get; set; }
		public double Length { get; set; }
		public double Width { get; set; }
		public int? LocationId { get; set; }
		public int? PlateOffcutId { get; set; }
	}
}
