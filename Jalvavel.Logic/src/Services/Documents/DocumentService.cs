/*
 * Keeps document records in step with their business origins: public methods map DTOs to domain
 * objects through DocumentMapper, call the repository inside a TransactionScope obtained from
 * GetTransactionScope with the optional token, and map the result back. SaveDocumentsPOCO
 * reconciles each origin in turn. Existing documents whose Id is missing from the incoming list
 * are deleted, incoming documents with a positive Id are updated, and those with Id zero or below
 * are created. Every nested call receives the caller's transaction token. Certificate origins then
 * get a flag recording whether any document remains.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Documents;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Documents;
using ZalneBex.Documents;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Transactions;
using SX;
using DT = SX.DynamicText;
namespace Jalvavel.Logic.Services.Documents
{
    internal class DocumentService : ServiceBase, IDocumentService
    {
        /// <summary>
        /// Sole data access dependency, supplied once through the constructor; every read and write
        /// in this class goes through it.
        /// </summary>
        private IDocumentRepository documentRepository;

        public DocumentService(IDocumentRepository documentRepository)
        {
            this.documentRepository = documentRepository;
        }

        public List<IDocumentDto> CreateDocuments(List<IDocumentDto> documents)
        {
            // The mapped list holds the documents to create, despite the variable's name.
            var documentsToDelete = DocumentMapper.ToPoco.DocumentListDto(documents);
            var processedDocuments = CreateDocumentsPOCO(documentsToDelete);

            return DocumentMapper.ToDto.DocumentList(processedDocuments);
        }

        public List<IDocument> CreateDocumentsPOCO(List<IDocument> documents, byte[] transactionToken = null)
        {
            List<IDocument> processedDocuments = null;

            using (TransactionScope scope = GetTransactionScope(transactionToken))
            {
                processedDocuments = documentRepository.CreateDocuments(documents);
                // Complete runs only after the repository call returns; if that call throws, the
                // scope is disposed without Complete and its work is not committed.
                scope.Complete();
            }

            return processedDocuments;
        }


        public List<IDocumentDto> UpdateDocuments(List<IDocumentDto> documents)
        {
            var docToUpdate = DocumentMapper.ToPoco.DocumentListDto(documents);
            var processedDocuments = UpdateDocumentsPOCO(docToUpdate);

            return DocumentMapper.ToDto.DocumentList(processedDocuments);
        }

        public List<IDocument> UpdateDocumentsPOCO(List<IDocument> documents, byte[] transactionToken = null)
        {
            List<IDocument> processedDocuments = null;

            using (TransactionScope scope = GetTransactionScope(transactionToken))
            {
                processedDocuments = documentRepository.UpdateDocuments(documents);
                scope.Complete();
            }

            return processedDocuments;
        }


        public int DeleteDocuments(List<IDeleteDocumentInfoDto> deleteDocumentInfoDtos, byte[] transactionToken = null)
        {
            int removed = 0;

            using (TransactionScope scope = GetTransactionScope(transactionToken))
            {
                var documentsToDelete = DocumentMapper.ToPoco.DeleteDocumentInfoListDto(deleteDocumentInfoDtos);

                // The file names returned through the out parameter are not used here; only the
                // count of removed records is returned.
                removed = documentRepository.DeleteDocuments(documentsToDelete, out string[] filesToRemoveFromEdm);
                scope.Complete();
            }

            return removed;
        }

        public byte[] GetDocumentContent(int documentId, out string filename)
        {
            return documentRepository.GetDocumentContent(documentId, out filename);
        }

        public IDocumentDto GetDocument(int documentId)
        {
            return DocumentMapper.ToDto.Document(documentRepository.GetDocument(documentId));
        }

        public IDocumentDto SaveDocumentContent(int documentId, Stream documentStream, byte[] transactionToken = null)
        {
            // A null stream is rejected before any transaction scope is opened.
            if (documentStream == null) {
                throw new ArgumentNullException(DT.GetText(2386));
            }

            IDocument documentSaved = null;

            using (TransactionScope scope = GetTransactionScope(transactionToken))
            {
                // The result is held in a local until Complete has run, so documentSaved is
                // assigned only when the scope was completed.
                var _documentSaved = documentRepository.SaveDocumentContent(documentId, documentStream);

                scope.Complete();

                documentSaved = _documentSaved;
            }

            return DocumentMapper.ToDto.Document(documentSaved);
        }

        /// <summary>
        /// Returns an empty list when EDM is disabled, and null when nothing was updated or
        /// created. It throws from GetEdmFolderPath when EDM is enabled but misconfigured. The
        /// caller's IDocument and IDocumentOrigin objects are modified in place.
        /// </summary>
        public List<IDocument> SaveDocumentsPOCO(int cpyId, List<IDocumentOrigin> origins, byte[] transactionToken = null)
        {
            if (string.IsNullOrWhiteSpace(GetEdmFolderPath())) {
                return new List<IDocument>();
            }

            List<IDocument> savedDocuments = null;

            if (origins != null && origins.Any())
            {
                // All origins are turned into DocLink keys so existing documents can be fetched
                // with one repository call and then split per origin below.
                var originsClear = origins?.Select(ori => new DocLink {
                                                        Origin = ori.Origin,
                                                        Key1 = ori.OriginKey1,
                                                        Key2 = ori.OriginKey2,
                                                        Key3 = ori.OriginKey3,
                                                        Key4 = ori.OriginKey4,
                                                        Key5 = ori.OriginKey5
                                                }).ToList<IDocLink>();

                var existingDocuments = GetDocumentsByOriginsPOCO(cpyId, originsClear);

                foreach (IDocumentOrigin origin in origins)
                {
                    // IsSameDocumentOrigin picks this origin's share of the fetched documents;
                    // docsExisting stays null if the repository returned null.
                    List<IDocument> docsExisting = existingDocuments?.Where(doc => doc.IsSameDocumentOrigin(origin)).ToList();

                    // When OnlyAddDocuments is set, existing documents are neither deleted nor
                    // updated, and only new ones are created.
                    if (!origin.OnlyAddDocuments)
                    {
                        if (docsExisting != null) {
                            List<IDocument> documentsToDelete = null;

                            if (documentsToDelete == null) { documentsToDelete = new List<IDocument>(); }

                            if (docsExisting.Count > 0) {
                                // An existing document is deleted when no incoming document has
                                // its Id; if origin.Documents is null, every existing document is
                                // deleted. Example: existing Ids 5 and 7 with incoming Ids 7 and 0
                                // deletes 5, updates 7 and creates the document with Id 0.
                                documentsToDelete = docsExisting.Where(current => origin.Documents?.FirstOrDefault(doc => doc.Id == current.Id) == null).ToList();
                            }

                            if (documentsToDelete != null && documentsToDelete.Count > 0) {
                                // Deletion is identified by company, document number and the full
                                // origin key set rather than by Id.
                                var documentsDelete = documentsToDelete.Select(docDel => new DeleteDocumentInfoDto {
                                                                                    CompanyId = docDel.CompanyId,
                                                                                    DocumentNumber = docDel.Number,
                                                                                    OriginKey1 = docDel.OriginKey1,
                                                                                    OriginKey2 = docDel.OriginKey2,
                                                                                    OriginKey3 = docDel.OriginKey3,
                                                                                    OriginKey4 = docDel.OriginKey4,
                                                                                    OriginKey5 = docDel.OriginKey5,
                                                                                    Origin = docDel.Origin
                        
                                }).ToList<IDeleteDocumentInfoDto>();

                                DeleteDocuments(documentsDelete, transactionToken);

                                // The deleted entries are dropped from docsExisting so that the
                                // certificate flag below counts only the documents that remain.
                                docsExisting = new List<IDocument>(docsExisting.Except(documentsToDelete));
                            }
                        }

                        // A positive Id marks a document already stored; these are sent to the
                        // repository as updates within the same transaction token.
                        var documentsToUpdate = origin.Documents?.Where(doc => doc.Id > 0).ToList();
                        if (documentsToUpdate != null && documentsToUpdate.Count > 0) {
                            var updated = UpdateDocumentsPOCO(documentsToUpdate, transactionToken);

                            if (updated != null && updated.Count > 0) {
                                if (savedDocuments == null) {
                                    savedDocuments = new List<IDocument>(updated);
                                }
                                else {
                                    if (savedDocuments != null) {
                                        savedDocuments.AddRange(updated);
                                    }
                                }
                            }
                        }
                    }

                    // This branch runs whether or not OnlyAddDocuments is set, so new documents
                    // are always created.
                    var documentsToCreate = origin.Documents?.Where(doc => doc.Id <= 0).ToList();
                    if (documentsToCreate != null && documentsToCreate.Count > 0) {
                        foreach (var doc in documentsToCreate) {
                            // New documents take the origin's five keys, overwriting any keys they
                            // carried, so they link to this origin when stored.
                            doc.OriginKey1 = origin.OriginKey1;
                            doc.OriginKey2 = origin.OriginKey2;
                            doc.OriginKey3 = origin.OriginKey3;
                            doc.OriginKey4 = origin.OriginKey4;
                            doc.OriginKey5 = origin.OriginKey5;
                        }

                        var created = CreateDocumentsPOCO(documentsToCreate, transactionToken);
                        
                        if (created != null && created.Count > 0) {
                            if (savedDocuments == null) {
                                savedDocuments = new List<IDocument>(created);
                            }
                            else {
                                if (savedDocuments != null) {
                                    savedDocuments.AddRange(created);
                                }
                            }                            
                        }
                    }

                    //Flag de certificado de calidad con o sin documento
                    if (origin is ICertificate cert) {
                        // The flag is 1 when remaining existing documents plus documents requested
                        // for creation exceed zero, otherwise 0. In the earlier example, one
                        // remaining document plus one new document gives 2, so the flag is 1. The
                        // count uses the documents requested for creation, not the number the
                        // repository returned.
                        cert.DocumentFlag = ((docsExisting != null ? docsExisting.Count : 0) + (documentsToCreate != null ? documentsToCreate.Count : 0)) > 0 ? 1 : 0;
                    }
                }
            }

            return savedDocuments;
        }

        public List<IDocumentDto> GetDocumentsByOrigins(int companyId, List<IDocLinkDto> origins)
        {
            // A null origins list stays null and is passed to the repository unchanged.
            var clearOrigins = origins?.Select(ori => DocumentMapper.ToPoco.DocLinkDto(ori)).ToList();

            var documents = GetDocumentsByOriginsPOCO(companyId, clearOrigins);
            // A null result from the repository is passed on as null rather than as an empty list.
            if (documents == null) {
                return null;
            }

            return documents.Select(doc => DocumentMapper.ToDto.Document(doc)).ToList();
        }

        public List<IDocument> GetDocumentsByOriginsPOCO(int companyId, List<IDocLink> origins)
        {
            return documentRepository.GetDocumentsByOrigins(companyId, origins);
        }

        /// <summary>
        /// Returns null when EDM is disabled. When EDM is enabled, it logs an error and throws if
        /// the configured path is blank or names a directory that does not exist; otherwise it
        /// returns the path unchanged.
        /// </summary>
        private string GetEdmFolderPath()
        {
            if (SpConfiguration.Value.GeneralConfiguration.EdmEnabled)
            {
                string path = SpConfiguration.Value.GeneralConfiguration.EdmFolderPath;

                if (string.IsNullOrWhiteSpace(path)) {
                    string msg = DT.GetText(2371);

                    Log.WriteLog(LogEventType.Error, msg);

                    throw new ArgumentOutOfRangeException(msg);
                }

                // The existence check hits the file system on every call, so a folder removed at
                // runtime is detected on the next save.
                if (!System.IO.Directory.Exists(path)) {
                    string msg = DT.GetText(2214) + path + DT.GetText(2201);

                    Log.WriteLog(LogEventType.Error, msg);

                    throw new DirectoryNotFoundException(msg);
                }

                return path;
            }

            return null;
        }
    }
}
