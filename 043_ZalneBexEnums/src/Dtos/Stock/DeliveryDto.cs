namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock delivery as the back-end's import routes answer it (ImportDataApiClient).
	/// </summary>
	public class DeliveryDto : IDeliveryDto
	{
	}
}
