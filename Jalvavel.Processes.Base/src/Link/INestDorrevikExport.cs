namespace Jalvavel.Processes.Base.Link;

/// <summary>
/// Export of the nesting stock (the loader's link type 3, LinkType.NestingStockExport): the PLM runs it
/// with NestDorrevikExportParameters (the fab jobs whose nestings go out).
/// </summary>
public interface INestDorrevikExport : ILinkExport
{
}
