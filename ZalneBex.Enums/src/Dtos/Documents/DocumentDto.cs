using System;
using ZalneBex.Enums.Documents;

namespace ZalneBex.Documents
{
	/// <summary>
	/// A document held by the back-end (DocumentApiClient).
	/// </summary>
	public class DocumentDto : IDocumentDto
	{
		public string Author { get; set; }

		public int CompanyId { get; set; }

		public DateTime CreationDate { get; set; }

		public DateTime CreationTime { get; set; }

		public string FileName { get; set; }

		public string FullPath { get; set; }

		public string Guid { get; set; }

		public string Hash { get; set; }

		public string Icon { get; set; }

		public int Id { get; set; }

		public DateTime LastWriteTime { get; set; }

		public int Lock { get; set; }

		public DateTime ModificationDate { get; set; }

		public string Name { get; set; }

		public int Number { get; set; }

		public DocumentOrigins Origin { get; set; }

		public int? OriginKey1 { get; set; }

		public int? OriginKey2 { get; set; }

		public string OriginKey3 { get; set; }

		public string OriginKey4 { get; set; }

		public string OriginKey5 { get; set; }

		public int Revision { get; set; }

		public int? Size { get; set; }

		public string TypeName { get; set; }
	}
}
