namespace Jalvavel.Processes.Base.Link;

/// <summary>
/// Marks a stock import that integrates the nesting stock (the PLM's configuration screen treats such a link
/// like the NestDorrevikImport/NestDorrevikIntegrationImport links); it adds no member.
/// </summary>
public interface INestDorrevikIntegration
{
}
