namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Import of a fabrication-job simulation (the loader's link type 10); it runs as any other file import link.
/// </summary>
public interface IFabJobSimulationImport : ILinkImport, ILinkDataImport, ILinkObject
{
}
