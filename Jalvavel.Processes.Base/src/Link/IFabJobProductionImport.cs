namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Import of produced fabrication jobs (the loader's link type 13); it runs as any other file import link.
/// </summary>
public interface IFabJobProductionImport : ILinkImport, ILinkDataImport, ILinkObject
{
}
