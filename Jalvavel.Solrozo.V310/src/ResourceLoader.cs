/// <summary>
/// The piece that this library's hidden strings are read through (ResourceLoader.GetSetting). It decodes nothing:
/// like ValvoNia.Cad's StringDecoder, it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ResourceLoader
{
    public static string GetSetting(int id) => ResourceStrings.Get(id);
}
