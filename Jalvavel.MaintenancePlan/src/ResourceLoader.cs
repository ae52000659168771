/// <summary>
/// The piece that this service's hidden strings are read through (ResourceLoader.Lookup). It decodes nothing:
/// like ValvoNia.Cad's StringDecoder, it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ResourceLoader
{
    public static string Lookup(int id) => ResourceStrings.Get(id);
}
