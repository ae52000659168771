/*
 * A three-dimensional Eyeshot viewport. The constructor marks its display type as 3D, and it keeps
 * the base class's view settings because it overrides nothing.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Managers;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;

#pragma warning disable 1591

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public sealed class ViewportEyeshot3D : ViewportEyeshot
    {
        #region Constructor
        
        public ViewportEyeshot3D(GraphicManager manager, string name = "") : base(manager, name) => displayType = DisplayType.Display3D;

        #endregion

    }
}
