using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ITrackingValidationResultDto
	{
		double ExpectedRemnantLength { get; set; }
		TrackingDto TrackingFound { get; set; }
		ValidationError ValidationError { get; set; }
		TrackingValidationInfoDto ValidationInfo { get; set; }
	}
}
