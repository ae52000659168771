namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Export of the PLM workstations (the loader's link type 5, LinkType.PlmWorkstationExport). Written from its caller:
/// 112's FormConfigManager files a link object of this kind under that type.
/// </summary>
public interface IPlmWorkstationExport : ILinkExport
{
}
