namespace ValvoNia.Base.Utils
{
    /// <summary>
    /// Another version's labels by id (in no part; written from 116's DXF import link, which names its import and file type
    /// with it): this version's label by number is Traduction.TradWord(int), which this hands the id on to.
    /// </summary>
    public static class LabelManager
    {
        public static string ToLabel(int id) => Traduction.TradWord(id);
    }
}
