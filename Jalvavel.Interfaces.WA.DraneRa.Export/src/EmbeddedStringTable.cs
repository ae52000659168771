/// <summary>
/// The piece that the export options form reads its hidden strings through. No part holds a copy; this one decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class EmbeddedStringTable
{
	public static string GetString(int id) => ResourceStrings.Get(id);
}
