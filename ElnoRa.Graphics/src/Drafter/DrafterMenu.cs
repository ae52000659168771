/*
 * Sets up the drafter's graphic menu by running the base menu build and then showing five items
 * only when the debug-tech mode flag is set.
 */
using ElnoRa.Properties;
using System.Windows.Forms;
using ValvoNia.Base;
using ElnoRa.Graphics.Supervisor;
using DevComponents.DotNetBar;

namespace ElnoRa.Graphics.Drafter
{
    public class DrafterMenu :GraphicMenu
    {
        internal DrafterMenu(GraphicControl control) : base(control){}

        public override void Build()
        {
            // The base build runs first, so the assignments below override any visibility it gives
            // these five items.
            base.Build();

            MnuMenuAdvancedMode.Visible = Variables.IsModeDebugTech;
            MnuMenuDebugMode.Visible = Variables.IsModeDebugTech;
            MnuViewportsShowTabs.Visible = Variables.IsModeDebugTech;
            mnuCommandsCameraChangeView.Visible = Variables.IsModeDebugTech;
            MnuOptions.Visible = Variables.IsModeDebugTech;
        }
    }
}
