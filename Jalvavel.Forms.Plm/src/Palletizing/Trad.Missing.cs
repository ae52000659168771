namespace Jalvavel.Forms.Plm.Palletizing
{
    /// <summary>
    /// The text table that the slot configuration screen reads its lock table name and list header from (no part
    /// holds it). It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project;
    /// the table's module key is not used.
    /// </summary>
    internal static class Trad
    {
        public static string T(int id, int module) => ResourceStrings.Get(id);
    }
}
