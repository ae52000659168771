using System;

namespace ElnoRa.Graphics.Controls.Properties
{
    // The resource class did not come with the commit and no part holds it; PartPreviewWorkUnitStep3D reads this text.
    internal static class ControlsUI
    {
        internal static string DefSurfFromCADExt => throw new NotSupportedException("ControlsUI.DefSurfFromCADExt: its body did not come with the commit");
    }
}
