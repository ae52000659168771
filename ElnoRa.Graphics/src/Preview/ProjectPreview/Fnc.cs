using System;

namespace ElnoRa.Graphics.Preview.ProjectPreview
{
    /// <summary>
    /// The name of the layer of the mechanical filter that the project preview adds (ProjectPreviewViewportMesh3D); no
    /// part holds this class.
    /// </summary>
    internal static class Fnc
    {
        internal static string KEY_MECANO_FILTER => throw new NotSupportedException("Fnc.KEY_MECANO_FILTER: its body did not come with the commit");
    }
}
