/*
 * Defines a link object whose Run takes link data, a threading manager, an export folder and
 * parameters.
 */
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Base.Link;

public interface ILinkExport : ILinkObject
{
    void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath,
        ILinkExportParameters parameters);
}
