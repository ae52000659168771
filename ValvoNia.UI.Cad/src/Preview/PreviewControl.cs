using devDept.Eyeshot;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.UI.Cad.WorkUnits;
using System;
using System.Windows.Forms;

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
