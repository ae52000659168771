namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Origin of a tracking: the tracking (TrackingId) and the origin batch it came from.
    /// </summary>
    public class TrackingOrigin : ITrackingOrigin
    {
        /// <summary>
        /// implements ITrackingOrigin
        /// </summary>
        public int TrackingId { get; set; }

        /// <summary>
        /// implements ITrackingOrigin
        /// </summary>
        public int TrackingIdOriginId { get; set; }

        /// <summary>
        /// implements ITrackingOrigin
        /// </summary>
        public ITracking TrackingIdOrigin { get; set; }
    }
}
