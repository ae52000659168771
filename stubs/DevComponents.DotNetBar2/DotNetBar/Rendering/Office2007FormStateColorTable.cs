// Stand-in for DevComponents.DotNetBar.Rendering.Office2007FormStateColorTable of the DevComponents DotNetBar
// control library (not served by any registry): the colours a form of the scheme paints with in one state
// (active or not); the stand-in's forms keep the Windows frame, so these only hold the setting.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007FormStateColorTable
    {
        /// <summary>The colours of the form's border, from the outside in.</summary>
        public Color[] BorderColors { get; set; } = new Color[0];
    }
}
