// Written (in no part): the bar and path screen that FormBaseHandlingManager runs (its form came with no piece). It holds only
// the controls the manager reads, each of the type the manager uses it as, in the plainest layout: the bars' grid fills the
// dialog, the path tree folds under it behind its splitter (the path button opens it), the log list stands in the split
// container's second panel (the log button opens it); the path, reset and log buttons stand beside the dialog's OK and Cancel.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Interfaces.WA.Handling.PathSelector;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    public class FormHandling : FormDialog
    {
        internal SplitContainer splitContainer1;
        internal Panel pnlFill;
        internal Panel pnlTree;
        internal ElnoRa.SP_DataGridView dgvBars;
        internal ExpandableSplitter expandableSplitter1;
        internal WorkstationPathSelector wpsPath;
        internal ListBoxAdv lbaLog;
        internal ButtonX BtnPath;
        internal ButtonX BtnRaz;
        internal ButtonX btnShowLog;
        internal BindingSource bsBarViewTable;
        internal BackgroundWorker backgroundWorker1;
        private IContainer components;

        public FormHandling()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new Container();
            splitContainer1 = new SplitContainer();
            pnlFill = new Panel();
            pnlTree = new Panel();
            dgvBars = new ElnoRa.SP_DataGridView();
            expandableSplitter1 = new ExpandableSplitter();
            wpsPath = new WorkstationPathSelector();
            lbaLog = new ListBoxAdv();
            BtnPath = new ButtonX();
            BtnRaz = new ButtonX();
            btnShowLog = new ButtonX();
            bsBarViewTable = new BindingSource(components);
            backgroundWorker1 = new BackgroundWorker();
            pnlMain.SuspendLayout();
            SuspendLayout();

            dgvBars.Name = "dgvBars";
            dgvBars.Dock = DockStyle.Fill;
            dgvBars.DataSource = bsBarViewTable;

            wpsPath.Name = "wpsPath";
            wpsPath.Dock = DockStyle.Fill;
            pnlTree.Name = "pnlTree";
            pnlTree.Dock = DockStyle.Bottom;
            pnlTree.Controls.Add(wpsPath);

            expandableSplitter1.Name = "expandableSplitter1";
            expandableSplitter1.Dock = DockStyle.Bottom;
            expandableSplitter1.ExpandableControl = pnlTree;

            pnlFill.Name = "pnlFill";
            pnlFill.Dock = DockStyle.Fill;
            pnlFill.Controls.Add(dgvBars);
            pnlFill.Controls.Add(expandableSplitter1);
            pnlFill.Controls.Add(pnlTree);

            lbaLog.Name = "lbaLog";
            lbaLog.Dock = DockStyle.Fill;

            splitContainer1.Name = "splitContainer1";
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(pnlFill);
            splitContainer1.Panel2.Controls.Add(lbaLog);
            pnlMain.Controls.Add(splitContainer1);

            BtnPath.Name = "BtnPath";
            BtnPath.Dock = DockStyle.Left;
            BtnPath.Width = 150;
            BtnPath.AutoCheckOnClick = true;
            BtnRaz.Name = "BtnRaz";
            BtnRaz.Dock = DockStyle.Left;
            BtnRaz.Width = 150;
            btnShowLog.Name = "btnShowLog";
            btnShowLog.Dock = DockStyle.Left;
            btnShowLog.Width = 150;
            btnShowLog.AutoCheckOnClick = true;
            layoutControl.Controls.Add(btnShowLog);
            layoutControl.Controls.Add(BtnRaz);
            layoutControl.Controls.Add(BtnPath);

            backgroundWorker1.WorkerReportsProgress = true;

            Name = "FormHandling";
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
