/*
 * Identifies a document origin by kind and five read-only keys, and carries a settable document
 * list and an OnlyAddDocuments flag; it does not extend ILogicObject.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Documents;

using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Documents
{
    public interface IDocumentOrigin
    {
        DocumentOrigins Origin { get; }
        int? OriginKey1 { get; }
        int? OriginKey2 { get; }
        string OriginKey3 { get; }
        string OriginKey4 { get; }
        string OriginKey5 { get; }
        List<IDocument> Documents { get; set; }
        bool OnlyAddDocuments { get; set; }
    }
}
