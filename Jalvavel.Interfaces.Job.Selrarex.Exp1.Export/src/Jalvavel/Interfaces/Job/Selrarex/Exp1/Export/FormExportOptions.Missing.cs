using System.Drawing;
using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.Job.Selrarex.Exp1.Export
{
    // The designer styles DialogBottomPanel, the bottom panel of another version's dialog base; this version's
    // FormBaseDialog (120) ends in its stateBar and holds no such panel, so the style the designer sets is kept here.
    public partial class FormExportOptions
    {
        internal readonly DialogPanelStyle DialogBottomPanel = new DialogPanelStyle();
    }

    internal class DialogPanelStyle
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public DialogPanelBorder Border { get; } = new DialogPanelBorder();
        public eBorderSide BorderSide { get; set; }
    }

    internal class DialogPanelBorder
    {
        public Color BorderColor { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public Color BorderTopColor { get; set; }
        public int BorderTopWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eBorderCorners Corners { get; set; }
        public eCornerType CornerType { get; set; }
        public float[] DashPattern { get; set; }
    }
}
