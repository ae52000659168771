using System;

namespace ElnoRa.Graphics.Properties
{
    // The resource class did not come with the commit and no part holds it; PartPreviewWorkUnitRensaren2D reads these texts.
    internal static class WorkUnitsResources
    {
        internal static string FaceBackground => throw new NotSupportedException("WorkUnitsResources.FaceBackground: its body did not come with the commit");

        internal static string Leadcut => throw new NotSupportedException("WorkUnitsResources.Leadcut: its body did not come with the commit");

        internal static string Scribing => throw new NotSupportedException("WorkUnitsResources.Scribing: its body did not come with the commit");

        internal static string Symbology => throw new NotSupportedException("WorkUnitsResources.Symbology: its body did not come with the commit");
    }
}
