/*
 * Table layout panel whose background colour follows the panel background of the current colour
 * table. The colour is reapplied at construction, on each background paint and whenever the soft
 * style changes.
 */
using System.Windows.Forms;
using ValvoNia.UI;

namespace ElnoRa;

public class SpTableLayoutPanel : TableLayoutPanel
{
    public SpTableLayoutPanel()
    {
        RefreshColor();

        Variables.SoftStyleChanged += OnColorChanged;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unsubscribing drops the static event's reference to this panel.
            Variables.SoftStyleChanged -= OnColorChanged;
        }

        base.Dispose(disposing);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        RefreshColor();
        base.OnPaintBackground(e);
    }

    private void OnColorChanged(object sender, System.EventArgs e)
    {
       RefreshColor();
    }

    private void RefreshColor()
    {
        this.BackColor = Variables.ColorTable.LegacyColors.PanelBackground;
    }
}
