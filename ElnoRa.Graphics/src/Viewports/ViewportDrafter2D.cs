/*
 * A 2D Solid2D viewport that turns off anti-aliasing and hardware acceleration, forces the
 * shaded-wireframe style on refresh and draws with hidden lines.
 */
using ValvoNia.Cad.Graphics;
using ElnoRa.Graphics.Drafter;

namespace ElnoRa.Graphics.Viewports
{
    public class ViewportDrafter2D : ViewportEyeshot2D
    {
        public ViewportDrafter2D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.type = ViewportType.Solid2D;
        }

        protected override void SetSceneSettings()
        {
            // The base runs first so these four settings overwrite whatever it applies.
            base.SetSceneSettings();
            base.AntiAliasing = false;
            base.ForceHardwareAcceleration = false;
            base.AskForAntiAliasing = false;
            base.AskForHardwareAcceleration = false;
        }

        protected override void UpdateControlStyle()
        {
            manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style = GraphicStyle.ShadedWireframe;

            base.UpdateControlStyle();
        }

        /// <summary>
        /// The base is not called, so hidden-lines mode is the only display setting applied to the
        /// viewport at vptIndex.
        /// </summary>
        protected override void SetDisplaySettings(int vptIndex)
        {
            base.Viewports[vptIndex].DisplayMode = devDept.Eyeshot.displayType.HiddenLines;
        }

    }
}
