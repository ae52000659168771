// The bars label dialog (in no part), written from its manager FormBarsLabelManager, which names its controls; laid out as its sibling FormPlatesLabel.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// The bar's information (fabjob, bar, profile, remnant) over the list title and the no/one/all label buttons, and the
    /// part and bar trees under a tab strip that the manager hides. Plain layout.
    /// </summary>
    public class FormBarsLabel : FormPrintLabel
    {
        internal LabelX lblList;
        internal SPTextBox tbMef;
        internal SPTextBox tbBarName;
        internal SPTextBox tbBarProfile;
        internal SPTextBox tbBarRemnant;
        internal ButtonX btnNoLabel;
        internal ButtonX btnOneLabel;
        internal ButtonX btnAllLabel;
        internal TabStrip tsGeneral;
        internal TabItem tiParts;
        internal TabItem tiBars;
        internal AdvTree tvPartList;
        internal AdvTree tvBarList;
        internal PanelEx pnlInfos;

        public FormBarsLabel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            tbMef = new SPTextBox { Name = "tbMef", Location = new Point(3, 3), Size = new Size(223, 27), ReadOnly = true };
            tbBarName = new SPTextBox { Name = "tbBarName", Location = new Point(232, 3), Size = new Size(218, 27), ReadOnly = true };
            tbBarProfile = new SPTextBox { Name = "tbBarProfile", Location = new Point(456, 3), Size = new Size(382, 27), ReadOnly = true };
            tbBarRemnant = new SPTextBox { Name = "tbBarRemnant", Location = new Point(3, 36), Size = new Size(835, 27), ReadOnly = true };
            pnlInfos = new PanelEx { Name = "pnlInfos", Dock = DockStyle.Top, Size = new Size(882, 66) };
            pnlInfos.Controls.Add(tbMef);
            pnlInfos.Controls.Add(tbBarName);
            pnlInfos.Controls.Add(tbBarProfile);
            pnlInfos.Controls.Add(tbBarRemnant);

            lblList = new LabelX { Name = "lblList", Dock = DockStyle.Left, Size = new Size(140, 43) };
            btnNoLabel = new ButtonX { Name = "btnNoLabel", Location = new Point(4, 4), Size = new Size(35, 35) };
            btnOneLabel = new ButtonX { Name = "btnOneLabel", Location = new Point(43, 4), Size = new Size(35, 35) };
            btnAllLabel = new ButtonX { Name = "btnAllLabel", Location = new Point(82, 4), Size = new Size(35, 35) };
            var pnlButtons = new PanelEx { Name = "pnlButtons", Dock = DockStyle.Right, Size = new Size(121, 43) };
            pnlButtons.Controls.Add(btnNoLabel);
            pnlButtons.Controls.Add(btnOneLabel);
            pnlButtons.Controls.Add(btnAllLabel);
            var pnlMiddle = new PanelEx { Name = "pnlMiddle", Dock = DockStyle.Top, Size = new Size(882, 48) };
            pnlMiddle.Controls.Add(lblList);
            pnlMiddle.Controls.Add(pnlButtons);

            tvPartList = new AdvTree { Name = "tvPartList", Dock = DockStyle.Fill };
            tvBarList = new AdvTree { Name = "tvBarList", Dock = DockStyle.Fill };
            tiParts = new TabItem { Name = "tiParts", AttachedControl = tvPartList };
            tiBars = new TabItem { Name = "tiBars", AttachedControl = tvBarList };
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Size = new Size(838, 23) };
            tsGeneral.Tabs.Add(tiParts);
            tsGeneral.Tabs.Add(tiBars);
            var pnlTv = new PanelEx { Name = "pnlTv", Dock = DockStyle.Fill };
            pnlTv.Controls.Add(tvBarList);
            pnlTv.Controls.Add(tvPartList);
            pnlTv.Controls.Add(tsGeneral);

            pnlMain.Controls.Add(pnlTv);
            pnlMain.Controls.Add(pnlMiddle);
            pnlMain.Controls.Add(pnlInfos);
            pnlMain.Size = new Size(882, 365);
            Name = "FormBarsLabel";
            Size = new Size(886, 568);
        }
    }
}
