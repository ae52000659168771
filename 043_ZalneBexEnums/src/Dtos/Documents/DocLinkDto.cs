namespace ZalneBex.Documents
{
	/// <summary>
	/// The origin a document is linked to (DocumentApiClient.GetDocuments).
	/// </summary>
	public class DocLinkDto
	{
	}
}
