/// <summary>
/// The piece that the bundle stock editor reads its hidden error text through (Resources.Id(25352)). Like bl, it decodes
/// nothing: it hands the id on to the StringTable runtime linked into this project. The callers name it global::Resources
/// because the namespace Jalvavel.Resources (143's resource classes) would otherwise take the name.
/// </summary>
internal static class Resources
{
    public static string Id(int id) => StringTable.Get(id);
}
