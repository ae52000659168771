namespace Jalvavel.Processes.Base.Link;

/// <summary>
/// Export of a fabrication job (the loader's link type 7); it runs as any other export link.
/// </summary>
public interface IFabricationJobExport : ILinkExport
{
}
