// Stand-in for DevComponents.DotNetBar.ColorPickers.CustomColorDialogMetro of the DevComponents DotNetBar
// control library (not served by any registry): the "more colours" dialog, shown here through the Windows
// Forms colour dialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class CustomColorDialogMetro : Form
    {
        /// <summary>The colour the dialog opens with.</summary>
        public Color CurrentColor { get; set; } = Color.Empty;

        /// <summary>The colour the user chose (Color.Empty until one is chosen).</summary>
        public Color NewColor { get; private set; } = Color.Empty;

        public void SetStyle(eDotNetBarStyle style)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            using (var dialog = new ColorDialog { FullOpen = true })
            {
                if (!CurrentColor.IsEmpty)
                    dialog.Color = CurrentColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    NewColor = dialog.Color;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            Close();
        }
    }
}
