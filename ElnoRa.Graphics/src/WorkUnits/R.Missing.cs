using System;

namespace ElnoRa.Graphics.WorkUnits
{
    // The resource class did not come with the commit and no part holds it; NestingPartPreviewWorkUnitSolid3D reads this text.
    internal static class R
    {
        internal static string TXT_GRAPHIC_LOADING_TIMEOUT => throw new NotSupportedException("R.TXT_GRAPHIC_LOADING_TIMEOUT: its body did not come with the commit");
    }
}
