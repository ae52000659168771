/*
 * Stock import link whose Run takes parameters but no file paths.
 */
namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkStockImport : ILinkDataImport
    {
        void Run(ILinkImportParameters parameters);
    }
}
