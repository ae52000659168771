using ZalneBex.Enums.Documents;

namespace ZalneBex.Documents
{
	/// <summary>
	/// What to delete of a document.
	/// </summary>
	public interface IDeleteDocumentInfoDto
	{
		int CompanyId { get; set; }

		int DocumentNumber { get; set; }

		DocumentOrigins Origin { get; set; }

		int? OriginKey1 { get; set; }

		int? OriginKey2 { get; set; }

		string OriginKey3 { get; set; }

		string OriginKey4 { get; set; }

		string OriginKey5 { get; set; }

		int RevisionNumber { get; set; }
	}
}
