/*
 * Graphic work unit on an Eyeshot viewport that adds nothing to its base but a process name.
 */
using devDept.Graphics;
using devDept.Eyeshot;
using ValvoNia.UI.Cad.Viewports.Eyeshot;

namespace ValvoNia.UI.Cad.WorkUnits
{
    public class BraneZoUnit : GraphicWorkUnit
    {
        public BraneZoUnit(ViewportEyeshot viewport) : base(viewport)
        {

            // Runs after the base constructor, so it replaces any name the base set.
            this.processName = "BraneZoUnit";
        }
    }
}
