namespace Jalvavel.Inl
{
    /// <summary>
    /// The piece that the hidden strings of the job tables are read through (the same iwe as lm.iwe). It decodes
    /// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
    /// </summary>
    internal static class ToolsInline
    {
        public static string iwe(int id) => ResourceStrings.Get(id);
    }
}
