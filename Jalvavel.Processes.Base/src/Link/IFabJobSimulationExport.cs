namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Export of a fabrication job to the simulation (the loader's link type 11): the PLM opens it with ShowFormExport
/// and FabJobSimulationExportParameters.
/// </summary>
public interface IFabJobSimulationExport : ILinkExport, ILinkObjectForm
{
    void Run(IExportThreadingManager exportThreading, string[] filePath, ILinkImportParameters parameters);
}
