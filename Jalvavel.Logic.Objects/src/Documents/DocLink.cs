using DocumentEnums = ZalneBex.Enums.Documents;

namespace Jalvavel.Logic.Objects.Documents
{
#if DEBUG
	[System.Diagnostics.DebuggerDisplay("Id={this.Id}, Origin={this.Origin}, Number={this.Number}, Key1={this.Key1}")]
#endif
	public class DocLink : IDocLink, ILogicObject
	{
		public int Id { get; set; }
		public DocumentEnums.DocumentOrigins Origin { get; set; }

		public int? Key1 { get; set; }
		public int? Key2 { get; set; }
		public string Key3 { get; set; }
		public string Key4 { get; set; }
		public string Key5 { get; set; }

		public int Number { get; set; }
		public int RevisionStart { get; set; }
		public int? RevisionEnd { get; set; }
	}
}
