// The carriage screen's controls that its InitializeComponent (FormCarriage.InitializeComponent) creates and no piece declares, written from that designer.
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormCarriage
    {
        // the carrier's label on the general tab
        internal LabelX label5;
        // the separator line of the general tab and the three panels of the dimensions tab
        internal PanelEx panelEx2;
        internal PanelEx panelEx3;
        internal PanelEx panelEx4;
        internal PanelEx panelEx5;
        // the tab holding the information panel (comments, creation and change)
        internal TabItem tiInfo;
    }
}
