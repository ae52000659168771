/*
 * A two-dimensional Eyeshot viewport. The constructor marks its display type as 2D, and its view
 * settings always put a viewport into plan view.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using ValvoNia.UI.Cad.Managers;

#pragma warning disable 1591

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public sealed class ViewportEyeshot2D : ViewportEyeshot
    {
        #region Constructor
        
        public ViewportEyeshot2D(GraphicManager manager, string name = "") : base(manager, name) => displayType = DisplayType.Display2D;

        #endregion

        #region Method

        #region Action
        /// <summary>
        /// Overrides the base view settings, so the viewport at this index shows the plan view.
        /// </summary>
        public override void SetViewSettings(int index) => this.Viewports[index].SetView(viewType.Plan);
        #endregion

        #endregion
    }
}
