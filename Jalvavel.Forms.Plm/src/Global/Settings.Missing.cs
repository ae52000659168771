// The hidden-string lookup that the part-selection control (SelectionPart) reads its texts through
// (Jalvavel.Global.Settings.中文(id)), in no part; written from its callers: it decodes nothing and hands the id on to
// the linked ResourceStrings.
namespace Jalvavel.Global
{
    internal static class Settings
    {
        public static string 中文(int id) => ResourceStrings.Get(id);
    }
}
