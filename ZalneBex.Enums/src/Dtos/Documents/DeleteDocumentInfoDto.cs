using ZalneBex.Enums.Documents;

namespace ZalneBex.Documents
{
	/// <summary>
	/// A document to delete (DocumentApiClient.DeleteDocuments).
	/// </summary>
	public class DeleteDocumentInfoDto : IDeleteDocumentInfoDto
	{
		public int CompanyId { get; set; }

		public int DocumentNumber { get; set; }

		public DocumentOrigins Origin { get; set; }

		public int? OriginKey1 { get; set; }

		public int? OriginKey2 { get; set; }

		public string OriginKey3 { get; set; }

		public string OriginKey4 { get; set; }

		public string OriginKey5 { get; set; }

		public int RevisionNumber { get; set; }
	}
}
