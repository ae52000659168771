/*
 * Identifies a document to delete by number, company, revision and origin, with five origin keys,
 * two nullable integers and three strings.
 */
using ZalneBex.Enums.Documents;

namespace Jalvavel.Logic.Objects.Base;

public interface IDeleteDocumentInfo
{
    int DocumentNumber { get; set; }
    int CompanyId { get; set; }
    DocumentOrigins Origin { get; set; }
    int? OriginKey1 { get; set; }
    int? OriginKey2 { get; set; }
    string OriginKey3 { get; set; }
    string OriginKey4 { get; set; }
    string OriginKey5 { get; set; }
    int RevisionNumber { get; set; }
}
