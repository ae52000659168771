/*
 * Import parameters that expose only whether file selection is used.
 */
namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkImportParameters
    {
        bool UseFileSelection { get; }
    }
}
