/*
 * Declares document storage: batch create and update, deletion by info list, reading content as
 * bytes with its file name, saving content from a stream, and finding documents by company and
 * origin links.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;
using System.Collections.Generic;
using System.IO;

#nullable disable
namespace Jalvavel.Logic.Repositories.Documents;

internal interface IDocumentRepository
{
  List<IDocument> CreateDocuments(List<IDocument> documents);

  byte[] GetDocumentContent(int documentId, out string filename);

  IDocument GetDocument(int documentId);

  IDocument SaveDocumentContent(int documentId, Stream documentStream);

  /// <summary>
  /// Returns an int count and, through docGuidDeleted, an array of GUID strings for the deleted
  /// documents.
  /// </summary>
  int DeleteDocuments(
    List<IDeleteDocumentInfo> deleteDocumentInfos,
    out string[] docGuidDeleted);

  List<IDocument> UpdateDocuments(List<IDocument> documents);

  List<IDocument> GetDocumentsByOrigins(int companyId, List<IDocLink> origins);
}
