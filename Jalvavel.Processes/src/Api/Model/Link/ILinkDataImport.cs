/*
 * Link object that carries a settable ILinkData describing its link.
 */
namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkDataImport : ILinkObject
    {
        ILinkData LinkData { get; set; }
    }
}
