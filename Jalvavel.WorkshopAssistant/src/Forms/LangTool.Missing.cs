namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (in no part): the text lookup by number that the workshop-activity module reads its "no value" text and
    /// its error title through (LangTool.Get(119), LangTool.Get(120)); it hands the number on to the translation
    /// dictionary's lookup by key (Traduction.TradWord(int)), whose texts come from the database.
    /// </summary>
    internal static class LangTool
    {
        public static string Get(int id)
        {
            return ValvoNia.Base.Traduction.TradWord(id);
        }
    }
}
