/*
 * Static helpers show, hide, enable or disable a DotNetBar ButtonItem, and uncheck it whenever it
 * ends up disabled or hidden.
 */
using DevComponents.DotNetBar;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart : SpUserControl
    {

        private static void SetButtonVisible(ButtonItem button, bool visible)
        {
            button.Visible = visible;
            // The parent item is shown or hidden together with the button.
            button.Parent.Visible = visible;
            if (!button.Enabled || !button.Visible) button.Checked = false;
        }
        private static void SetButtonEnabled(ButtonItem button, bool enabled)
        {
            button.Enabled = enabled;
            if (!button.Enabled || !button.Visible) button.Checked = false;
        }
    }
}
