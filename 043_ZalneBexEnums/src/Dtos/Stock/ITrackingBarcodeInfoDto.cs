namespace ZalneBex.Stock
{
	/// <summary>
	/// What the stock back-end reads from a tracking barcode.
	/// </summary>
	public interface ITrackingBarcodeInfoDto
	{
	}
}
