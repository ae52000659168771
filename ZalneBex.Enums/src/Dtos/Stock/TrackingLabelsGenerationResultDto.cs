namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class TrackingLabelsGenerationResultDto : ITrackingLabelsGenerationResultDto
	{
		public string Guid { get; set; }
	}
}
