namespace ValvoNia.UI.Cad.Managers
{
    /// <summary>
    /// The names under which the graphics options hold the shared base settings and their default
    /// 2D and 3D viewport settings, as LocalSettings and GraphicsOptions.CreateDefaultOptions
    /// (ValvoNia.Cad) name them.
    /// </summary>
    internal static class KeyList
    {
        /// <summary>
        /// The control options shared by every control.
        /// </summary>
        internal const string Value16 = "Base";

        /// <summary>
        /// The default options of a 2D viewport.
        /// </summary>
        internal const string Value17 = "Viewport2D d2";

        /// <summary>
        /// The default options of a 3D viewport.
        /// </summary>
        internal const string Value18 = "Viewport3D d3";
    }
}
