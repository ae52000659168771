namespace ZalneBex.Stock
{
	/// <summary>
	/// A material certificate (TrackingApiClient.GetCertificate).
	/// </summary>
	public class CertificateDto : ICertificateDto
	{
	}
}
