using System;
using System.Linq;
using DocumentEnums = ZalneBex.Enums.Documents;

namespace Jalvavel.Logic.Objects.Documents
{
#if DEBUG
	[System.Diagnostics.DebuggerDisplay("Id={this.Id}, CompanyId={this.CompanyId}, Name={this.Name}, TypeName={this.TypeName}, Number={this.Number}")]
#endif
	public class Document : IDocument, ILogicObject
	{
		public int Id { get; set; }
		public int CompanyId { get; set; }

		public int Number { get; set; }
		public int Revision { get; set; }

		public string Guid { get; set; }
		public string Name { get; set; }

		public string FileName { get; set; }
		public byte[] Icon { get; set; }
		public string TypeName { get; set; }

		/// <summary>
		/// File size
		/// </summary>
		public int? Size { get; set; }

		public string Author { get; set; }
		public int Lock { get; set; }
		public byte[] Hash { get; set; }

		/// <summary>
		/// File creation time
		/// </summary>
		public DateTime CreationTime { get; set; }

		/// <summary>
		/// File last write time
		/// </summary>
		public DateTime LastWriteTime { get; set; }

		/// <summary>
		/// This creation date on map
		/// </summary>
		public DateTime CreationDate { get; set; }

		/// <summary>
		/// This modification date on map
		/// </summary>
		public DateTime ModificationDate { get; set; }

        #region Origin

		public int? OriginKey1 { get; set; }
		public int? OriginKey2 { get; set; }
		public string OriginKey3 { get; set; }
		public string OriginKey4 { get; set; }
		public string OriginKey5 { get; set; }

		public DocumentEnums.DocumentOrigins Origin { get; set; }

        #endregion
    }

	public static class DocumentOriginExtensions
    {
		/// <summary>
		/// Determines if the current document comes from the document origin document
		/// </summary>
		/// <param name="document">The document origin source which is questionned</param>
		/// <param name="originToCheck">The document origin from which to check if source is based on</param>
        public static bool IsSameDocumentOrigin(this IDocument document, IDocumentOrigin originToCheck)
        {
            if (document == null || originToCheck == null)
                return false;

            if (document.Origin == originToCheck.Origin &&
                document.OriginKey1 == originToCheck.OriginKey1 &&
                document.OriginKey2 == originToCheck.OriginKey2 &&
                document.OriginKey3 == originToCheck.OriginKey3 &&
                document.OriginKey4 == originToCheck.OriginKey4 &&
                document.OriginKey5 == originToCheck.OriginKey5)
                return true;

            return false;
        }
    }
}
