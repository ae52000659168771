/// <summary>
/// The piece that the hidden strings of this assembly are read through (FabjobRepository's dashboard query and its
/// parameter names); no part holds a copy. It decodes nothing: it hands the id on to the ResourceStrings runtime linked
/// into this project.
/// </summary>
internal static class mh
{
    public static string bau(int id) => ResourceStrings.Get(id);
}
