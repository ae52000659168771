using System;

namespace ElnoRa.Graphics.Preview.PartPreview
{
    /// <summary>
    /// The name of the layer that the part preview adds in technical debug mode (PartPreviewViewportSolid3D); no part
    /// holds this class.
    /// </summary>
    internal static class LayerRotation
    {
        internal static string Str => throw new NotSupportedException("LayerRotation.Str: its body did not come with the commit");
    }
}
