using System;

namespace ElnoRa.Graphics.Properties
{
    // The resource class did not come with the commit and no part holds it; PartPreviewWorkUnitRensaren2D reads these texts.
    internal static class PartMetadataResources
    {
        internal static string Counterdepth => throw new NotSupportedException("PartMetadataResources.Counterdepth: its body did not come with the commit");

        internal static string Plane => throw new NotSupportedException("PartMetadataResources.Plane: its body did not come with the commit");
    }
}
