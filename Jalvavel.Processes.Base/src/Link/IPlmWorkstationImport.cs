namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Import of the PLM workstations (the loader's link type 4, LinkType.PlmWorkstationImport). Written from its caller:
/// 112's FormConfigManager files a link object of this kind under that type.
/// </summary>
public interface IPlmWorkstationImport : ILinkImport
{
}
