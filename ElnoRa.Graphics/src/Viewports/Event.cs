namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// The names of the viewport toolbar's own buttons (ViewportEyeshot.GetToolbarButtons gives them to the buttons it builds).
    /// No part holds this class; nothing shows its values, so each name is chosen after itself.
    /// </summary>
    internal static class Event
    {
        internal const string MenuClicked = "MenuClicked"; // chosen

        internal const string ControlMenu = "ControlMenu"; // chosen

        internal const string ViewIsometricCliked = "ViewIsometricCliked"; // chosen

        internal const string CameraClicked = "CameraClicked"; // chosen
    }
}
