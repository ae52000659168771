using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The layer names and texts of the nesting-part preview (NestingPartPreviewViewportSolid3D); no part holds this class.
    /// </summary>
    internal static class Langues
    {
        internal static string NPP_Preview => throw new NotSupportedException("Langues.NPP_Preview: its body did not come with the commit");

        internal static string NPP_Loading => throw new NotSupportedException("Langues.NPP_Loading: its body did not come with the commit");

        internal static string NPP_Solid => throw new NotSupportedException("Langues.NPP_Solid: its body did not come with the commit");

        internal static string NPP_Result_no_Part => throw new NotSupportedException("Langues.NPP_Result_no_Part: its body did not come with the commit");
    }
}
