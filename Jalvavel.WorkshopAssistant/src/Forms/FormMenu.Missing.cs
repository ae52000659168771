using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.MyControls;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (the form's file did not come): the menu screen that FormMenuManager fills —
    /// a title line with the operator's name, the employee's mood selector, the messages and
    /// disconnect buttons, and the tile panel whose container receives one tile per module.
    /// </summary>
    internal sealed class FormMenu : MetroUserControl
    {
        internal LabelX lblName;
        internal MoodSelector rmEmployeeMood;
        internal ButtonX btnMessage;
        internal ButtonX btnDisconnect;
        internal MetroTilePanel metroTilePanel;
        internal ItemContainer itemContainer1;
        private PanelEx pnlTop;

        public FormMenu()
        {
            this.pnlTop = new PanelEx();
            this.lblName = new LabelX();
            this.rmEmployeeMood = new MoodSelector();
            this.btnMessage = new ButtonX();
            this.btnDisconnect = new ButtonX();
            this.metroTilePanel = new MetroTilePanel();
            this.itemContainer1 = new ItemContainer();
            this.SuspendLayout();

            this.lblName.Name = "lblName";
            this.lblName.Dock = DockStyle.Left;
            this.lblName.Width = 600;
            this.rmEmployeeMood.Name = "rmEmployeeMood";
            this.rmEmployeeMood.Dock = DockStyle.Right;
            this.rmEmployeeMood.Size = new Size(48, 48);
            this.rmEmployeeMood.Visible = false;
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Dock = DockStyle.Right;
            this.btnMessage.Visible = false;
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Dock = DockStyle.Right;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 50;
            this.pnlTop.Controls.Add(this.lblName);
            this.pnlTop.Controls.Add(this.rmEmployeeMood);
            this.pnlTop.Controls.Add(this.btnMessage);
            this.pnlTop.Controls.Add(this.btnDisconnect);

            this.itemContainer1.Name = "itemContainer1";
            this.metroTilePanel.Name = "metroTilePanel";
            this.metroTilePanel.Dock = DockStyle.Fill;
            this.metroTilePanel.Items.Add(this.itemContainer1);

            this.Controls.Add(this.metroTilePanel);
            this.Controls.Add(this.pnlTop);
            this.Name = "FormMenu";
            this.Size = new Size(1000, 610);
            this.ResumeLayout(false);
        }
    }
}
