namespace Jalvavel.Processes.Base.Link;

using Api.Model.Link;

/// <summary>
/// Import of the nesting stock (the loader's link type 2, LinkType.NestingStockImport): the PLM runs it
/// with NestDorrevikImportParameters, through its import form where it has one.
/// </summary>
public interface INestDorrevikImport : ILinkImport
{
}
