namespace Jalvavel.Forms.Plm.PmReception
{
    /// <summary>
    /// The reception folder's text table that the quantity dialogs read their titles from (no part holds it).
    /// It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
    /// </summary>
    internal static class TradName
    {
        public static string G(int id) => ResourceStrings.Get(id);
    }
}
