using System;

namespace ElnoRa.Graphics.Properties
{
    // The resource class did not come with the commit and no part holds it; PartPreviewWorkUnitRensaren2D reads these texts.
    internal static class PartPreviewResources
    {
        internal static string IsContour => throw new NotSupportedException("PartPreviewResources.IsContour: its body did not come with the commit");

        internal static string Leadcuts => throw new NotSupportedException("PartPreviewResources.Leadcuts: its body did not come with the commit");

        internal static string Scribes => throw new NotSupportedException("PartPreviewResources.Scribes: its body did not come with the commit");
    }
}
