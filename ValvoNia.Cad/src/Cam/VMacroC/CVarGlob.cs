namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// The category that CMacro.DrawGroup1SubType117 (DrawGroup1SubType118/128) compares the macro category string
    /// <c>categ</c> against. The class did not come with the commit; the value is chosen (its own name).
    /// initialise_categorie (CMacro.GeneratePlateContour) gives other labels in this version, so these comparisons do not
    /// match here.
    /// </summary>
    internal static class CVarGlob
    {
        internal static class dtCateg
        {
            internal const string cUsiMontant = "cUsiMontant"; // chosen
        }
    }
}
