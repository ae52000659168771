namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// The cutting categories that CAnalyse.verif_figure_int compares the analysed category
    /// string <c>cat</c> against. The class did not come with the commit; the values are chosen
    /// (each its own name). Analyse_macro sets <c>cat</c> to other labels in this version, so these
    /// comparisons do not match here.
    /// </summary>
    internal static class Categorie
    {
        internal const string Laser = "Laser";                          // chosen
        internal const string LaserAir = "LaserAir";                    // chosen
        internal const string Plasma = "Plasma";                        // chosen
        internal const string Poincon = "Poincon";                      // chosen
        internal const string OxycoupageArrondi = "OxycoupageArrondi";  // chosen
    }
}
