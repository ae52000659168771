namespace ZalneBex.Stock
{
	/// <summary>
	/// A material certificate.
	/// </summary>
	public interface ICertificateDto
	{
	}
}
