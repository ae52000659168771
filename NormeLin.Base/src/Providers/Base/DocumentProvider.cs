using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Document;
using NormeLin.Base.DocLink;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Base
{
    internal class DocumentProvider : ProviderBase, IDocumentProvider
    {
        public DocumentProvider(IDbParams dbParams) : base(dbParams) { }

        /// <summary>
        /// Create a list of document in database
        /// </summary>
        /// <param name="documents">The IDocument to be created</param>
        /// <returns>The IDocument created</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="LogicException"></exception>
        public List<IDocument> CreateDocuments(List<IDocument> documents)
        {
            if (documents == null) throw new ArgumentNullException(nameof(documents));

            List<IDocument> output = null;
            try
            {

                // An empty list opens no transaction and returns null rather than an empty list.
                if (documents != null && documents.Count > 0)
                {
                    // All documents and their links are saved in one transaction: one failing row
                    // means none of the batch is committed.
                    using (var manager = new DbTransactionManager(Connection))
                    {
                        DocLink_Table doclinkTable = DocLink_Factory.GetEmptyTable(Connection);
                        Document_Table documentTable = Document_Factory.GetEmptyTable(Connection);
                        using (SP_Database proc = new SP_Database(manager))
                        {
                            // The link table is added before the document table, so the save runs
                            // them in that order.
                            proc.Add(doclinkTable);
                            proc.Add(documentTable);

                            foreach (IDocument document in documents)
                            {
                                // NewDoc returns the number given to the new document; the link
                                // row and the row lookup below both rely on it.
                                int no = Document_Factory.NewDoc(documentTable,
                                    document.CompanyId,
                                    document.Name,
                                    document.FileName,
                                    document.Guid,
                                    Connection);

                                // Each origin column is set only when its key is positive or its
                                // string is non-empty, so unused keys stay unset instead of being
                                // stored as zero or empty.
                                if (doclinkTable != null)
                                {
                                    DocLink_Row doclinkRow = new DocLink_Row(doclinkTable.GetTable());
                                    // The table name is written only when OriginKey1 is positive,
                                    // so a document without a primary origin key gets a link
                                    // carrying only the document number.
                                    if (document.OriginKey1 > 0) doclinkRow.DLK_TBL_NAM = document.Origin.GetDescription();
                                    if (document.OriginKey1 > 0) doclinkRow.DLK_KEY1 = document.OriginKey1;
                                    if (document.OriginKey2 > 0) doclinkRow.DLK_KEY2 = document.OriginKey2;
                                    if (!string.IsNullOrEmpty(document.OriginKey3)) doclinkRow.DLK_KEY3 = document.OriginKey3;
                                    if (!string.IsNullOrEmpty(document.OriginKey4)) doclinkRow.DLK_KEY4 = document.OriginKey4;
                                    if (!string.IsNullOrEmpty(document.OriginKey5)) doclinkRow.DLK_KEY5 = document.OriginKey5;
                                    doclinkRow.DOC_NUM = no;
                                    // New documents always start at revision 0, and the same
                                    // revision is used to find the row just created.
                                    doclinkRow.DOC_REV_START = 0;
                                    doclinkTable.NewRow(doclinkRow);
                                }
                                // Size, dates, icon, type and author are set on the row NewDoc
                                // added, after the fact; if the lookup finds nothing, these fields
                                // are left unset.
                                Document_Row documentRow = documentTable.FindCpyDocNumRev(document.CompanyId, no, 0);
                                if (documentRow != null)
                                {
                                    documentRow.DOC_SIZE = document.Size;
                                    documentRow.DOC_DATM = document.LastWriteTime;
                                    documentRow.DOC_ICON = document.Icon;
                                    documentRow.DOC_TYP = document.TypeName;
                                    documentRow.DOC_DATC = document.CreationTime;
                                    documentRow.DOC_AUTHOR = document.Author;
                                }

                            }
                            proc.Save();

                        }
                        manager.Commit();
                        // The result is mapped after commit from the in-memory tables, so it
                        // reflects the values as saved, including the assigned numbers.
                        output = DocumentMapper.DocumentTableToDocumentsList(documentTable, doclinkTable);
                    }
                }
            }
            catch (SP_SQLDatabaseException sqlEx)
            {
                if (sqlEx.BaseException != null && sqlEx.BaseException is SqlException)
                {
                    SqlException sqlEx1 = (SqlException)sqlEx.BaseException;

                    // SQL Server error 2627 is a unique or primary key violation; only that case
                    // is turned into a LogicException with a dedicated error code, and every other
                    // database error is rethrown unchanged.
                    if (sqlEx1.Number == 2627)
                    {
                        throw new LogicException(Model.Enums.ErrorCode.SQLUniqueConstraintException, sqlEx.Message, sqlEx.MessageDetail, sqlEx1);

                    }
                }
                // Rethrowing with "throw sqlEx" restarts the stack trace at this line, unlike the
                // bare "throw" used below.
                throw sqlEx;
            }
            catch (Exception)
            {
                throw;
            }
            return output;
        }

        /// <summary>
        /// Update a list of documents in database
        /// </summary>
        /// <param name="documents">The IDocument to be updated</param>
        /// <returns>The IDocument updated</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="SP_SQLDatabaseException"></exception>
        /// <exception cref="Exception"></exception>
        public List<IDocument> UpdateDocuments(List<IDocument> documents)
        {
            if (documents == null) throw new ArgumentNullException(nameof(documents));

            List<IDocument> output = null;
            try
            {
                // As in creation, an empty list returns null and touches no data.
                if (documents != null && documents.Count > 0)
                {
                    using (var manager = new DbTransactionManager(Connection))
                    {
                        // The HashSet removes repeated ids so each document is fetched once;
                        // duplicates in the input still update the same row, and the last one
                        // wins.
                        List<int> ids = new HashSet<int>(documents.Select(doc => doc.Id)).ToList();
                        DocLink_Table doclinkTable = DocLink_Factory.GetByIdsExtd(ids, Connection);
                        Document_Table documentTable = Document_Factory.GetByIds(ids, Connection);

                        using (SP_Database proc = new SP_Database(manager))
                        {

                            // Only the document table is saved; links are loaded just to build the
                            // result and are never changed here.
                            proc.Add(documentTable);

                            foreach (IDocument document in documents)
                            {
                                // Documents whose id is not found are skipped silently and do not
                                // appear in the result.
                                Document_Row documentRow = documentTable.FindPrimaryKey(document.Id);
                                if (documentRow != null)
                                {
                                    // Only lock, author and name can change through this method;
                                    // other fields of the input are ignored.
                                    documentRow.DOC_LCK = document.Lock;
                                    documentRow.DOC_AUTHOR = document.Author;
                                    documentRow.DOC_NAM = document.Name;
                                }
                            }
                            proc.Save();

                        }
                        manager.Commit();
                        output = DocumentMapper.DocumentTableToDocumentsList(documentTable, doclinkTable);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return output;
        }
        /// <summary>
        /// Get IDocument given its id
        /// </summary>
        /// <param name="documentId">document id</param>
        /// <returns>the IDocument if exists, else null</returns>
        public IDocument GetDocument(int documentId)
        {
            Document_Table docTable = Document_Factory.GetByDocumentId(documentId, Connection);
            // Only the first row is mapped when the lookup returns several.
            return docTable != null && docTable.Count > 0 ? DocumentMapper.DocumentRowToDocument(docTable.GetFirst()) : null;
        }

        /// <summary>
        /// Get the content of a document
        /// </summary>
        /// <param name="documentId">the document id</param>
        /// <returns>the content as a byte array</returns>
        public byte[] GetDocumentContent(int documentId, out string filename)
        {
            // A result that is not a byte array comes back as null instead of throwing.
            return Document_Factory.GetDocumentContent(documentId, out filename, Connection) as byte[];
        }

        /// <summary>
        /// Save the document content
        /// </summary>
        /// <param name="documentId">the document id</param>
        /// <param name="content">the content as a byte array</param>
        /// <param name="hash">the hash of the array</param>
        public IDocument SaveDocumentContent(int documentId, byte[] content, byte[] hash, int size)
        {
            // The hash and size are passed through as given; this method does not check them
            // against the content.
            return DocumentMapper.DocumentRowToDocument(Document_Factory.SetDocumentContent(documentId, content, hash, size, Connection));
        }

        /// <summary>
        /// Obtain the guid and filename of a document given is id
        /// </summary>
        /// <param name="documentId">the document id</param>
        /// <param name="filename">The name of the document</param>
        /// <returns></returns>
        public string GetDocumentGuid(int documentId, out string filename)
        {
            return Document_Factory.GetDocumentGuid(documentId, out filename, Connection);
        }

        /// <summary>
        /// Delete documents from a list of IDeleteDocumentInfo
        /// </summary>
        /// <param name="deleteDocumentInfos">The list of IDeleteDocumentInfo containings the documents to delete</param>
        /// <returns>A list of string with the guids depending of the dataProviderConfig delete mode.
        /// In soft mode null.
        /// In read only mode, all guids that are not in use.
        /// In hard mode, all doc guids</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public string[] DeleteDocuments(List<IDeleteDocumentInfo> deleteDocumentInfos)
        {
            if (deleteDocumentInfos == null) throw new ArgumentNullException(nameof(deleteDocumentInfos));

            string[] output = null;
            using (DbTransactionManager manager = new DbTransactionManager(Connection))
            {
                //first delete doclink table row
                int[] lnkInds = null;
                // lnkInds receives the document numbers whose links were removed; the branch below
                // depends on it to find which documents to delete when none was named.
                DocLink_Factory.DeleteByDocInfos(deleteDocumentInfos, out lnkInds, Connection);

                //when only a document exist and it's the default doc
                if (deleteDocumentInfos != null && deleteDocumentInfos.Count == 1
                    && lnkInds != null && lnkInds.Length > 0 && deleteDocumentInfos[0].DocumentNumber <= 0)
                {
                    List<IDeleteDocumentInfo> infos = new List<IDeleteDocumentInfo>();
                    for (int i=0; i < lnkInds.Length; i++)
                    {
                        int docNo = lnkInds[i];
                        infos.Add(new DeleteDocumentInfo()
                        {
                            CompanyId = deleteDocumentInfos[0].CompanyId,
                            RevisionNumber = deleteDocumentInfos[0].RevisionNumber,
                            DocumentNumber = docNo
                        });
                    }
                    deleteDocumentInfos = infos;
                }

                //then delete document table row
                output = Document_Factory.DeleteByDocDelInfos(deleteDocumentInfos.Select(inf => Tuple.Create(inf.DocumentNumber,
                     inf.CompanyId,
                    inf.RevisionNumber)).ToList(), Connection);
                manager.Commit();
            }
            return output;
        }

        /// <summary>
        /// Get the list of documents that as the exact same origins
        /// </summary>
        /// <param name="companyId">company id</param>
        /// <param name="origins">the list of documents links containing only origins data</param>
        /// <returns>a list of IDocument</returns>
        public List<IDocument> GetDocumentsByOrigins(int companyId, List<IDocLink> origins)
        {
            // No link table is passed, so the documents returned carry no link data.
            return DocumentMapper.DocumentTableToDocumentsList(Document_Factory.GetByOrigins(companyId, origins, Connection), null);
        }
    }
}
