/// <summary>
/// The piece that this assembly's hidden strings (the downloader's messages and FTP methods) are read through (no part holds
/// a copy). It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class t
{
	public static string md(int id) => ResourceStrings.Get(id);
}
