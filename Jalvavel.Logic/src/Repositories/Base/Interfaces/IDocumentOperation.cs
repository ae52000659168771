#nullable disable
namespace Jalvavel.Logic.Repositories.Base.Interfaces;

/// <summary>
/// An operation on the stored document files (DocumentDeletingOperation); it runs in two phases as an
/// IRollbackableOperation.
/// </summary>
internal interface IDocumentOperation : IRollbackableOperation
{
}
