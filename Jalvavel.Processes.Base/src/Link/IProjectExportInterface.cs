using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Base.Link;

/// <summary>
/// Project export to a third-party program (LinkType.ProjectExportInterface, slot 12 of LinkDllLoader's interface list;
/// 112's FormConfigManager files such links under nspProjectExportThirdParty). Written from its callers: 164's Seldelio
/// exports implement it with ILinkExport's members only.
/// </summary>
public interface IProjectExportInterface : ILinkExport
{
}
