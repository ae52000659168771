using ZalneBex.Enums.Documents;

namespace ZalneBex.Documents
{
	/// <summary>
	/// A link between a document and a record.
	/// </summary>
	public interface IDocLinkDto
	{
		int Id { get; set; }

		int? Key1 { get; set; }

		int? Key2 { get; set; }

		string Key3 { get; set; }

		string Key4 { get; set; }

		string Key5 { get; set; }

		int Number { get; set; }

		DocumentOrigins Origin { get; set; }

		int? RevisionEnd { get; set; }

		int RevisionStart { get; set; }
	}
}
