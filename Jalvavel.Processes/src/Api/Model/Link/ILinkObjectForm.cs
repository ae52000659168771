/*
 * Disposable host that shows an import form or an export form for an ILinkData, each with its own
 * parameter type.
 */
using System;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkObjectForm : IDisposable
    {
        void ShowFormImport(ILinkData linkData, ILinkImportParameters inParams);

        void ShowFormExport(ILinkData linkData, ILinkExportParameters exParams);
    }
}
