/// <summary>
/// The piece that the job import's hidden strings (its name, file filter, column names and log texts) are read
/// through (no part holds it). It decodes nothing: it hands the id on to the ResourceStrings runtime linked into
/// this project.
/// </summary>
internal static class StringTableDecoder
{
	public static string GetString(int id) => ResourceStrings.Get(id);
}
