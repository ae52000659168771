namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface ITrackingOriginDto : IDto
	{

		// held by TrackingOriginDto (the one implementation); 053's stock view models read it through this interface
		int? TrackingId { get; set; }

		int TrackingIdOriginId { get; set; }

		// the origin tracking itself (053's TrackingOriginViewModel shows and sets it)
		TrackingDto TrackingIdOrigin { get; set; }
	}
}
