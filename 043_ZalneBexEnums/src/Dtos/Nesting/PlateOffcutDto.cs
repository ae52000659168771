namespace ZalneBex.Nesting
{
	/// <summary>
	/// A plate offcut (StockManagementApiClient, NestingApiClient).
	/// </summary>
	public class PlateOffcutDto : IPlateOffcutDto
	{
	}
}
