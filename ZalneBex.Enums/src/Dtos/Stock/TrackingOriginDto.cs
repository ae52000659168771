namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class TrackingOriginDto : ITrackingOriginDto
	{
		public int? TrackingId { get; set; }

		public int TrackingIdOriginId { get; set; }

		public TrackingDto TrackingIdOrigin { get; set; }
	}
}
