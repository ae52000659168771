using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class TrackingValidationResultDto : ITrackingValidationResultDto
	{
		public double ExpectedRemnantLength { get; set; }
		public TrackingDto TrackingFound { get; set; }
		public ValidationError ValidationError { get; set; }
		public TrackingValidationInfoDto ValidationInfo { get; set; }
	}
}
