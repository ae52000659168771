/// <summary>
/// The piece that this library's hidden strings are read through (ResourceVault.LookupString). It decodes nothing:
/// like ValvoNia.Cad's StringDecoder, it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ResourceVault
{
    public static string LookupString(int id) => ResourceStrings.Get(id);
}
