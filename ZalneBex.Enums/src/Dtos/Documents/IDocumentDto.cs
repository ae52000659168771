using System;
using ZalneBex.Enums.Documents;

namespace ZalneBex.Documents
{
	/// <summary>
	/// A document held by the back-end.
	/// </summary>
	public interface IDocumentDto : IDto
	{
		string Author { get; set; }

		int CompanyId { get; set; }

		DateTime CreationDate { get; set; }

		DateTime CreationTime { get; set; }

		string FileName { get; set; }

		/// <summary>The local file's absolute path, read when the document is uploaded (053's stock screens, 111's DocumentViewModel).</summary>
		string FullPath { get; set; }

		string Guid { get; set; }

		string Hash { get; set; }

		string Icon { get; set; }

		int Id { get; set; }

		DateTime LastWriteTime { get; set; }

		int Lock { get; set; }

		DateTime ModificationDate { get; set; }

		string Name { get; set; }

		int Number { get; set; }

		DocumentOrigins Origin { get; set; }

		int? OriginKey1 { get; set; }

		int? OriginKey2 { get; set; }

		string OriginKey3 { get; set; }

		string OriginKey4 { get; set; }

		string OriginKey5 { get; set; }

		int Revision { get; set; }

		int? Size { get; set; }

		string TypeName { get; set; }
	}
}
