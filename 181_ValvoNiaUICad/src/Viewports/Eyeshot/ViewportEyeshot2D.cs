using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Base;
using ValvoNia.UI.Cad.Commands;
using ValvoNia.UI.Cad.Components;
using ValvoNia.UI.Cad.Entities;
using ValvoNia.UI.Cad.Rendering;
using ValvoNia.UI.Cad.Tools.Geometry;
using ValvoNia.UI.Graphics.Geometry;
using ValvoNia.UI.Input;
using ValvoNia.Utility;
using Jalvavel.Forms.Drawings;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using Arc = ValvoNia.UI.Cad.Entities.Arc;
using Image = ValvoNia.UI.Graphics.Image;
using LinearPath = ValvoNia.UI.Graphics.Geometry.LinearPath;
using Multiline = ValvoNia.UI.Cad.Entities.Multiline;
using ValvoNia.UI.Cad.Managers;

#pragma warning disable 1591

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    /// <summary>
    /// Viewport that shows the model as a flat plan drawing.
    /// </summary>
    public sealed class ViewportEyeshot2D : ViewportEyeshot
    {
        #region Constructor
        
        /// <summary>
        /// Sets the display type to 2D plan before any view settings are applied.
        /// </summary>
        public ViewportEyeshot2D(GraphicManager manager, string name = "") : base(manager, name) => displayType = DisplayType.Plan2d;

        #endregion

        #region Method

        #region Action
        /// <summary>
        /// Every viewport of this control is forced to the top plan view, overriding the default
        /// camera of the base class.
        /// </summary>
        public override void SetViewSettings(int index) => this.Viewports[index].SetView(viewType.Plan);
        #endregion

        #endregion
    }
}
