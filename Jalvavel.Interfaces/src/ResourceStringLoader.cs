/// <summary>
/// The piece that the stock import's options screen reads its hidden strings through. No part holds a copy; this one
/// decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ResourceStringLoader
{
	public static string GetCachedString(int id) => ResourceStrings.Get(id);
}
