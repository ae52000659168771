/*
 * Converts typed document table rows into IDocument logic objects, and whole document tables into
 * lists of them. DocumentTableToDocumentsList maps each row through DocumentRowToDocument and then
 * fills the origin keys and the origin kind. It takes these from the first matching row of an
 * optional separate link table, matched on document number. When that table is null or empty, it
 * reads the same link columns from the document row itself. Both paths apply the same rules, so a
 * change to one should be mirrored in the other.
 */
using NormeLin.Base.DocLink;
using Jalvavel.Logic.Objects.Documents;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;
using ValvoNia.Base.Extensions;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class DocumentMapper
    {
        #region Methods

        /// <summary>
        /// Returns null for a null row. Otherwise it obtains a Document instance from MapperHelper
        /// and copies each column onto it through the conversion extensions; the order of the
        /// assignments does not matter.
        /// </summary>
        internal static IDocument DocumentRowToDocument(Document.Document_Row documentRow)
        {
            IDocument document = null;
            if (documentRow != null)
            {
                document = MapperHelper.GetLogicObjectReference<Logic.Objects.Documents.Document>(documentRow);
                document.Revision = documentRow.DOC_REV.ToInt32();
                // Hash and Icon use "as byte[]", so a column value that is not a byte array, such
                // as DBNull, becomes null instead of throwing.
                document.Hash = documentRow.DOC_SHA as byte[];
                document.FileName = documentRow.DOC_NAM_ORIG.ToString();
                document.Guid = documentRow.DOC_GUID.ToString();
                document.ModificationDate = documentRow.DATM.ToDateTime();
                document.Icon = documentRow.DOC_ICON as byte[];
                document.Name = documentRow.DOC_NAM.ToTrim();
                document.CreationTime = documentRow.DOC_DATC.ToDateTime();
                document.Id = documentRow.DOC_ID.ToInt32();
                document.CompanyId = documentRow.CPY_ID.ToInt32();
                // Size is read with the nullable conversion, while Revision, Id, Number and Lock
                // use the non-nullable one.
                document.Size = documentRow.DOC_SIZE.ToInt32Nullable(); 
                document.Number = documentRow.DOC_NUM.ToInt32();
                document.Lock = documentRow.DOC_LCK.ToInt32();
                document.LastWriteTime = documentRow.DOC_DATM.ToDateTime();
                document.CreationDate = documentRow.DATC.ToDateTime();
                document.Author = documentRow.DOC_AUTHOR.ToTrimNullable();
                document.TypeName = documentRow.DOC_TYP.ToStringValue();
            }
            return document;
        }

        /// <summary>
        /// Origin data is not set by DocumentRowToDocument; it is filled in here per document,
        /// either from docLinkTable or from the link columns on the document row.
        /// </summary>
        internal static List<IDocument> DocumentTableToDocumentsList(Document.Document_Table documentTable, DocLink_Table docLinkTable = null)
        {
            List<IDocument> documentsList = null;
            // A null or empty document table yields null rather than an empty list, so callers
            // must check for null.
            if (documentTable != null && documentTable.Count > 0)
            {
                documentsList = new List<IDocument>();
                foreach (Document.Document_Row documentRow in documentTable)
                {
                    var document = DocumentRowToDocument(documentRow);
                    // Which source is used is decided by the link table as a whole, not per
                    // document: any non-empty docLinkTable makes the row's own link columns
                    // ignored for every document.
                    if (docLinkTable != null && docLinkTable.Count > 0)
                    {
                        // Only the first link row with the same document number is used. If none
                        // matches, the origin fields stay as DocumentRowToDocument left them and
                        // the document is still added.
                        var link = docLinkTable.FirstOrDefault(docLink => docLink.DOC_NUM.ToInt32() == document.Number);
                        if (link != null)
                        {
                            // Numeric keys 1 and 2 are kept only when positive. For example,
                            // DLK_KEY1 of 42 gives OriginKey1 = 42, while 0 or a negative value
                            // gives null.
                            if (link.DLK_KEY1.ToInt32() > 0)
                            {
                                document.OriginKey1 = link.DLK_KEY1.ToInt32();
                            }
                            else document.OriginKey1 = null;
                            if (link.DLK_KEY2.ToInt32() > 0)
                            {
                                document.OriginKey2 = link.DLK_KEY2.ToInt32();
                            }
                            else document.OriginKey2 = null;
                            // Text keys 3 to 5 become null when the column is DBNull or its ToTrim
                            // value equals "File". Any other value is stored through
                            // ToTrimNullable.
                            if (link.DLK_KEY3 != System.DBNull.Value && link.DLK_KEY3.ToTrim() != "File")
                            {
                                document.OriginKey3 = link.DLK_KEY3.ToTrimNullable();
                            }
                            else document.OriginKey3 = null;
                            if (link.DLK_KEY4 != System.DBNull.Value && link.DLK_KEY4.ToTrim() != "File")
                            {
                                document.OriginKey4 = link.DLK_KEY4.ToTrimNullable();
                            }
                            else document.OriginKey4 = null;
                            if (link.DLK_KEY5 != System.DBNull.Value && link.DLK_KEY5.ToTrim() != "File")
                            {
                                document.OriginKey5 = link.DLK_KEY5.ToTrimNullable();
                            }
                            else document.OriginKey5 = null;
                            // Only the two table names below set Origin. There is no default
                            // branch, so any other name leaves Origin unchanged.
                            switch (link.DLK_TBL_NAM.ToTrim())
                            {
                                case "STD.RESULT":
                                {
                                        document.Origin = Model.Enums.Documents.DocumentOrigins.RESULT;
                                        break;
                                    }
                                case "STD.INVENTOR":
                                {
                                        document.Origin = Model.Enums.Documents.DocumentOrigins.INVENTOR;
                                        break;
                                    }
                            }
                        }
                    }
                    else
                    {
                        // This branch is taken when no link table is given or it is empty. It
                        // applies the same positive-number, DBNull and "File" rules to the link
                        // columns carried on the document row.
                        if (documentRow.DLK_KEY1.ToInt32() > 0)
                        {
                            document.OriginKey1 = documentRow.DLK_KEY1.ToInt32();
                        }
                        else document.OriginKey1 = null;
                        if (documentRow.DLK_KEY2.ToInt32() > 0)
                        {
                            document.OriginKey2 = documentRow.DLK_KEY2.ToInt32();
                        }
                        else document.OriginKey2 = null;
                        if (documentRow.DLK_KEY3 != System.DBNull.Value && documentRow.DLK_KEY3.ToTrim() != "File")
                        {
                            document.OriginKey3 = documentRow.DLK_KEY3.ToTrimNullable();
                        }
                        else document.OriginKey3 = null;
                        if (documentRow.DLK_KEY4 != System.DBNull.Value && documentRow.DLK_KEY4.ToTrim() != "File")
                        {
                            document.OriginKey4 = documentRow.DLK_KEY4.ToTrimNullable();
                        }
                        else document.OriginKey4 = null;
                        if (documentRow.DLK_KEY5 != System.DBNull.Value && documentRow.DLK_KEY5.ToTrim() != "File")
                        {
                            document.OriginKey5 = documentRow.DLK_KEY5.ToTrimNullable();
                        }
                        else document.OriginKey5 = null;
                        // As in the link-table branch, an unrecognised table name leaves Origin
                        // unset.
                        switch (documentRow.DLK_TBL_NAM.ToTrim())
                        {
                            case "STD.RESULT":
                            {
                                    document.Origin = Model.Enums.Documents.DocumentOrigins.RESULT;
                                    break;
                                }
                            case "STD.INVENTOR":
                            {
                                    document.Origin = Model.Enums.Documents.DocumentOrigins.INVENTOR;
                                    break;
                                }
                        }
                    }

                     // Every mapped row is added, whether or not origin data was found for it.
                     documentsList.Add(document);
                }
            }
            return documentsList;
        }

        #endregion
    }
}
