// Stand-in for DevComponents.Editors.VisualControlBase of the DevComponents DotNetBar control library
// (not served by any registry): the base of the input controls (IntegerInput here); a Windows Forms
// text box carrying the BackgroundStyle that the control is drawn with.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class VisualControlBase : TextBox, System.ComponentModel.ISupportInitialize
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        // The back colour when disabled (141's copy dialogs set it on their integer inputs): held, as the other DotNetBar controls here hold theirs.
        public System.Drawing.Color DisabledBackColor { get; set; } = System.Drawing.Color.Empty;

        // The colour of the watermark text (053's nesting quantity dialog sets it on its integer inputs): held, as TextBoxX holds its own.
        public System.Drawing.Color WatermarkColor { get; set; } = System.Drawing.SystemColors.GrayText;

        // The designers' initialisation brackets (141's TimeLineViewToolBar, 053's FormEditOperation call them through this type):
        // nothing is deferred here.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
