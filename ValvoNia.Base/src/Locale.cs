namespace ValvoNia.Base
{
    /// <summary>
    /// The hidden-string lookup that other assemblies call as ValvoNia.Base.Locale.fwr. It decodes nothing:
    /// it hands the id on to this assembly's ResourceStrings runtime, as cd.caa does.
    /// </summary>
    public static class Locale
    {
        public static string fwr(int id) => cd.caa(id);
    }
}
