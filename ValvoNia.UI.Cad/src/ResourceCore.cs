namespace ValvoNia.UI.Cad
{
    /// <summary>
    /// The names of the buttons of the Eyeshot viewport's toolbar, as ViewportEyeshot.GetToolbarButtons
    /// names them; the control reads a clicked button's name to tell which one it was.
    /// </summary>
    internal static class ResourceCore
    {
        /// <summary>
        /// The refresh button.
        /// </summary>
        internal const string _880_ = "RefreshView";

        /// <summary>
        /// The button that shows or hides the menu.
        /// </summary>
        internal const string _472_ = "Menu";

        /// <summary>
        /// The same menu button, read when its pushed state follows the menu option.
        /// </summary>
        internal const string _848_ = _472_;

        /// <summary>
        /// The partial preview button (no button of this file bears it; the name is chosen).
        /// </summary>
        internal const string _473_ = "PartialPreview";

        /// <summary>
        /// The perspective (3D view) button.
        /// </summary>
        internal const string _474_ = "Perspective";

        /// <summary>
        /// The full-screen button.
        /// </summary>
        internal const string ex_592_ = "Maximize";
    }
}
