// The rows, factories and import call the piece both as StockBranoLia_D.ae and as bare ae: one class serves both.
global using StockBranoLia_D;

namespace StockBranoLia_D
{
    /// <summary>
    /// The piece that this assembly's hidden strings (the BranoLia tables' names, columns and queries) are read through
    /// (no part holds it). It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
    /// </summary>
    internal static class ae
    {
        public static string qa(int id) => ResourceStrings.Get(id);
    }
}
