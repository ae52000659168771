/*
 * Wraps Cam3DWorkUnit for a ViewportEyeshot3D, passing the viewport to the base constructor and
 * setting processName afterwards.
 */
using ValvoNia.Base;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;

namespace ValvoNia.UI.Cad.WorkUnits
{
    public class Cam3DWorkUnit3D : Cam3DWorkUnit
    {
        public Cam3DWorkUnit3D(ViewportEyeshot3D viewport) : base(viewport)
        {
            // Assigned after the base constructor runs, so this text replaces any processName the
            // base sets.
            processName = "แก้ปัญหา Eyeshot WorkUnit3D ให้ทำงาน";
        }
    }
}
