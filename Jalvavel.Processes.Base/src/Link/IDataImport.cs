namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Import of reference data (suppliers, employees, customers, stock, CAM data; the loader's link type 14); it runs as any other file import link.
/// </summary>
public interface IDataImport : ILinkImport, ILinkDataImport, ILinkObject
{
}
