namespace ZalneBex.Documents
{
	/// <summary>
	/// A document held by the back-end (DocumentApiClient).
	/// </summary>
	public class DocumentDto
	{
	}
}
