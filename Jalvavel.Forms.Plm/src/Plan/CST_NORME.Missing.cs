// The hidden-string table ValvoNia.TradForms.Tools.CST_NORME (in no part) that the auto-scheduling dialog's manager reads its
// texts through. It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project, as aps does.
namespace ValvoNia.TradForms
{
    internal static class Tools
    {
        internal static class CST_NORME
        {
            public static string aicm(int id) => ResourceStrings.Get(id);
        }
    }
}
