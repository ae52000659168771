using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// The table layout that the feedback screen's fabrication group lays its buttons in (FormFeedback.InitializeComponent.cs): a
    /// TableLayoutPanel drawn double-buffered, as its name says, so that the many buttons do not flicker on resize.
    /// </summary>
    internal class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
