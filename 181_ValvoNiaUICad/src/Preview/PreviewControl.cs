using devDept.Eyeshot;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Units;
using ValvoNia.Cad.Entities;
using ValvoNia.Cad.Enums;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Objects;
using ValvoNia.Geometric.Entities;
using ValvoNia.Geometric.Entities.Primitives2D;
using ValvoNia.Geometric.Entities.Primitives3D;
using ValvoNia.Geometric.Interfaces;
using ValvoNia.Modelling;
using ValvoNia.Modelling.Entities;
using ValvoNia.Modelling.Objects;
using ValvoNia.Modelling.Toolpath;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Layouts;
using ValvoNia.UI.Cad.Layouts.Action;
using ValvoNia.UI.Cad.Layouts.TableLayout;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.UI.Cad.SnapPoints;
using ValvoNia.UI.Cad.SnapPoints.CustomPoints;
using ValvoNia.UI.Cad.Stocks;
using ValvoNia.UI.Cad.ToolPath;
using ValvoNia.UI.Cad.ToolPath.Selection;
using ValvoNia.UI.Cad.ToolPath.Selection.Action;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Actions;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.UI.Cad.Viewports.SnapPoints.EntitySnapPoint;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.UI.Cad.WorkUnits;
using Jalvavel.Forms.Components;
using Jalvavel.Forms.HMIEngine;
using Jalvavel.Forms.Toolpath;
using Jalvavel.Forms.Viewports;
using System;
using System.Windows.Forms;
using View = ValvoNia.UI.Cad.Viewports.Eyeshot.Action.View;

namespace ValvoNia.UI.Cad.Preview
{
    /// <summary>
    /// UI Control responsible for displaying preview to the users
    /// </summary>
    public class PreviewControl : GraphicControl
    {
        /// <summary>
        /// Creates a new instance of <see cref="PreviewControl"/> with the default name
        /// </summary>
        public PreviewControl() : this("System Message") { }

        /// <summary>
        /// Creates a new instance of <see cref="PreviewControl"/> with a specific name
        /// </summary>
        /// <param name="name">The name of the control</param>
        public PreviewControl(string name) : base(name)
        {
            // Marks this control as a preview so it matches managers whose controlType is Preview,
            // such as the part and assembly preview managers.
            this.type = ControlType.Preview;        
        }
    }
}
