namespace ZalneBex.Documents
{
	/// <summary>
	/// A document to delete (DocumentApiClient.DeleteDocuments).
	/// </summary>
	public class DeleteDocumentInfoDto
	{
	}
}
