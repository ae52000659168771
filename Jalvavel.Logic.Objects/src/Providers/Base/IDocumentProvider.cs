/*
 * Creates, reads, updates and deletes documents and their content, and finds documents of a
 * company by their origin links.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IDocumentProvider {
		List<IDocument> CreateDocuments(List<IDocument> documents);
		/// <summary>
		/// The file name comes back through the out parameter alongside the content bytes.
		/// </summary>
		byte[] GetDocumentContent(int documentId, out string filename);
		string GetDocumentGuid(int documentId, out string filename);
		IDocument GetDocument(int documentId);
		/// <summary>
		/// The caller passes content, hash and size as separate arguments.
		/// </summary>
		IDocument SaveDocumentContent(int documentId, byte[] content, byte[] hash, int size);
		string[] DeleteDocuments(List<IDeleteDocumentInfo> deleteDocumentInfos);

		List<IDocument> UpdateDocuments(List<IDocument> documents);
		List<IDocument> GetDocumentsByOrigins(int companyId, List<IDocLink> origins);
	}
}
