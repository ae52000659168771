namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// The names of the layers the drafter moves entities between (ViewportEyeshot.ExecuteDrawing: the temporary sketch layer and
    /// the layers of the faces). No part holds this class; nothing shows its values, so each name is chosen after itself.
    /// </summary>
    internal static class layer
    {
        internal const string TEMP_SKETCH_LAYER = "TEMP_SKETCH_LAYER"; // chosen

        internal const string DEFAULT = "DEFAULT"; // chosen

        internal const string LEFT_AXIS = "LEFT_AXIS"; // chosen

        internal const string RIGHT_AXIS = "RIGHT_AXIS"; // chosen

        internal const string BOTTOM_AXIS = "BOTTOM_AXIS"; // chosen
    }
}
