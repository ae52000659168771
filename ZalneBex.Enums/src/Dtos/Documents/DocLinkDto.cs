using ZalneBex.Enums.Documents;

namespace ZalneBex.Documents
{
	/// <summary>
	/// The origin a document is linked to (DocumentApiClient.GetDocuments).
	/// </summary>
	public class DocLinkDto : IDocLinkDto
	{
		public int Id { get; set; }

		public int? Key1 { get; set; }

		public int? Key2 { get; set; }

		public string Key3 { get; set; }

		public string Key4 { get; set; }

		public string Key5 { get; set; }

		public int Number { get; set; }

		public DocumentOrigins Origin { get; set; }

		public int? RevisionEnd { get; set; }

		public int RevisionStart { get; set; }
	}
}
