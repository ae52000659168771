using Jalvavel.Logic.Objects.Documents;
using ZalneBex.Documents;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Logic.Services.Documents
{
    /// <summary>
    /// Interface defining operations for managing documents with origin and content information.
    /// </summary>
    public interface IDocumentService
    {
        /// <summary>
        /// Creates a list of documents with origin and content information in the database.
        /// </summary>
        /// <param name="documents">A list of document model data transfer objects to be created.</param>
        /// <returns>A list of documents with Ids after creation in the database.</returns>
        List<IDocumentDto> CreateDocuments(List<IDocumentDto> documents);

        /// <summary>
        /// Creates a list of documents with origin and content information in the database.
        /// </summary>
        /// <param name="documents">A list of document to be created.</param>
        /// <param name="transactionToken">Optional transaction token for database operations.</param>
        /// <returns>A list of documents with Ids after creation in the database.</returns>
        List<IDocument> CreateDocumentsPOCO(List<IDocument> documents, byte[] transactionToken = null);

        /// <summary>
        /// Updates a list of documents with origin and content information in the database.
        /// </summary>
        /// <param name="documents">A list of document model data transfer objects to be updated.</param>
        /// <returns>A list of updated documents.</returns>
        List<IDocumentDto> UpdateDocuments(List<IDocumentDto> documents);

        /// <summary>
        /// Updates a list of documents with origin and content information in the database.
        /// </summary>
        /// <param name="documents">A list of document model data transfer objects to be updated.</param>
        /// <param name="transactionToken">Optional transaction token for database operations.</param>
        /// <returns>A list of updated documents.</returns>
        List<IDocument> UpdateDocumentsPOCO(List<IDocument> documents, byte[] transactionToken = null);

        /// <summary>
        /// Retrieves the content and filename of a document based on its Id.
        /// </summary>
        /// <param name="documentId">The Id of the document.</param>
        /// <param name="filename">The filename of the document.</param>
        /// <returns>A byte array representing the content of the document.</returns>
        byte[] GetDocumentContent(int documentId, out string filename);

        /// <summary>
        /// Retrieves a document based on its Id.
        /// </summary>
        /// <param name="documentId">The Id of the document.</param>
        /// <returns>The document with the specified Id.</returns>
        IDocumentDto GetDocument(int documentId);

        /// <summary>
        /// Saves the content of a document based on its Id.
        /// </summary>
        /// <param name="documentId">The Id of the document.</param>
        /// <param name="documentStream">The content stream of the document to be saved.</param>
        /// <param name="transactionToken">Optional transaction token for database operations.</param>
        /// <returns>The updated document after saving its content.</returns>
        IDocumentDto SaveDocumentContent(int documentId, Stream documentStream, byte[] transactionToken = null);

        /// <summary>
        /// Deletes documents from the database.
        /// </summary>
        /// <param name="deleteDocumentInfos">A list describing the documents to be deleted.</param>
        /// <param name="transactionToken">Optional transaction token for database operations.</param>
        /// <returns>The result of the deletion.</returns>
        int DeleteDocuments(List<IDeleteDocumentInfoDto> deleteDocumentInfos, byte[] transactionToken = null);

        /// <summary>
        /// Creates a list of documents with origin and content information in the database.
        /// </summary>
        /// <param name="cpyId">The Id of the company.</param>
        /// <param name="origins">List of document model data transfer objects to be created.</param>
        /// <param name="transactionToken">Optional transaction token for database operations.</param>
        /// <returns>A list of documents with Ids after creation in the database.</returns>
        List<IDocument> SaveDocumentsPOCO(int cpyId, List<IDocumentOrigin> origins, byte[] transactionToken = null);

        /// <summary>
        /// Retrieves documents associated with specified origins for a company.
        /// </summary>
        /// <param name="companyId">The Id of the company.</param>
        /// <param name="origins">A list of document origin DTOs to search for associated documents.</param>
        /// <returns>A list of document DTOs associated with the specified origins.</returns>
        List<IDocumentDto> GetDocumentsByOrigins(int companyId, List<IDocLinkDto> origins);

        /// <summary>
        /// Retrieves documents associated with specified origins for a company.
        /// </summary>
        /// <param name="companyId">The Id of the company.</param>
        /// <param name="origins">A list of document origin POCOs to search for associated documents.</param>
        /// <returns>A list of documents associated with the specified origins.</returns>
        List<IDocument> GetDocumentsByOriginsPOCO(int companyId, List<IDocLink> origins);
    }
}
