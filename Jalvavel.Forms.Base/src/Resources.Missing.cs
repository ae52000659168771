namespace Jalvavel.Processes.Base
{
    /// <summary>
    /// The piece that FormProfileManagementManager's replace reads its error texts through
    /// (Jalvavel.Processes.Base.Resources.kq(id)); no part holds it. It decodes nothing: it hands the id on to the
    /// StringTable runtime linked into this project, as bl does.
    /// </summary>
    internal static class Resources
    {
        internal static string kq(int id) => global::StringTable.Get(id);
    }
}
