/// <summary>
/// The piece that the bundle stock editor reads its hidden error text through (Resources.Id(25352)), and the hidden text
/// table that AlertHelper reads by index (Resources.CodeA0n[50]). Like bl, it decodes nothing: it hands the id on to the
/// StringTable runtime linked into this project. The callers name it global::Resources because the namespace
/// Jalvavel.Resources (143's resource classes) would otherwise take the name.
/// </summary>
internal static class Resources
{
    public static string Id(int id) => StringTable.Get(id);

    public static readonly Table CodeA0n = new Table();

    internal sealed class Table
    {
        public string this[int id] => StringTable.Get(id);
    }
}
