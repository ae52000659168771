using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    /// <summary>
    /// The simulation export's run screen (written: the form is in no part). Its fields are the ones FormExportManager
    /// reads, laid out in their plainest working form: the job panel (executable, job id, existing-jobs switch), a tab of
    /// the projects' workstations and one of the existing jobs, the three steps' captions and bars, the log, the produced
    /// files, Start and Cancel/Close, and the background worker that runs the steps.
    /// </summary>
    public partial class FormExport : Form
    {
        internal PanelEx pnlConfigTop;
        internal TextBoxX tbExePath;
        internal TextBoxX tbMEF_ID;
        internal CheckBoxX chbExistingMEF;
        internal SuperTabControl tsGeneral;
        internal SuperTabItem tisSimProjWs;
        internal SuperTabItem tiSimProjMEF;
        internal DevComponents.AdvTree.AdvTree sptvSimProjWs;
        internal ElnoRa.SpListView splvSimProjMef;
        internal LabelX lblExportStepCaption;
        internal ProgressBarX pbExport;
        internal LabelX lblSimulStepCaption;
        internal ProgressBarX pbSimul;
        internal LabelX lblImportStepCaption;
        internal ProgressBarX pbImport;
        internal ListBoxAdv lbaLog;
        internal TextBoxX tbDestFile;
        internal ButtonX btnStart;
        internal ButtonX btnCancelClose;
        internal BackgroundWorker bwSimul;

        public FormExport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pnlConfigTop = new PanelEx();
            tbExePath = new TextBoxX();
            tbMEF_ID = new TextBoxX();
            chbExistingMEF = new CheckBoxX();
            tsGeneral = new SuperTabControl();
            sptvSimProjWs = new DevComponents.AdvTree.AdvTree();
            splvSimProjMef = new ElnoRa.SpListView();
            lblExportStepCaption = new LabelX();
            pbExport = new ProgressBarX();
            lblSimulStepCaption = new LabelX();
            pbSimul = new ProgressBarX();
            lblImportStepCaption = new LabelX();
            pbImport = new ProgressBarX();
            lbaLog = new ListBoxAdv();
            tbDestFile = new TextBoxX();
            btnStart = new ButtonX();
            btnCancelClose = new ButtonX();
            bwSimul = new BackgroundWorker();

            SuspendLayout();

            // the job panel
            tbExePath.ReadOnly = true;
            tbExePath.SetBounds(8, 8, 420, 20);
            tbMEF_ID.ReadOnly = true;
            tbMEF_ID.SetBounds(436, 8, 80, 20);
            chbExistingMEF.Text = "MEF";
            chbExistingMEF.SetBounds(524, 8, 120, 20);
            pnlConfigTop.Dock = DockStyle.Top;
            pnlConfigTop.Height = 36;
            pnlConfigTop.Controls.Add(tbExePath);
            pnlConfigTop.Controls.Add(tbMEF_ID);
            pnlConfigTop.Controls.Add(chbExistingMEF);

            // the projects' workstations and the existing jobs
            sptvSimProjWs.Dock = DockStyle.Fill;
            splvSimProjMef.Dock = DockStyle.Fill;
            tisSimProjWs = tsGeneral.CreateTab("Simulation");
            tisSimProjWs.AttachedControl.Controls.Add(sptvSimProjWs);
            tiSimProjMEF = tsGeneral.CreateTab("MEF");
            tiSimProjMEF.AttachedControl.Controls.Add(splvSimProjMef);
            tsGeneral.SetBounds(8, 44, 636, 220);

            // the steps, the log and the produced files
            lblExportStepCaption.SetBounds(8, 272, 636, 20);
            pbExport.SetBounds(8, 294, 636, 16);
            lblSimulStepCaption.SetBounds(8, 314, 636, 20);
            pbSimul.SetBounds(8, 336, 636, 16);
            lblImportStepCaption.SetBounds(8, 356, 636, 20);
            pbImport.SetBounds(8, 378, 636, 16);
            lbaLog.SetBounds(8, 400, 636, 100);
            tbDestFile.Multiline = true;
            tbDestFile.ReadOnly = true;
            tbDestFile.SetBounds(8, 506, 636, 48);

            btnStart.Text = "OK";
            btnStart.SetBounds(488, 562, 75, 23);
            btnCancelClose.Text = "Cancel";
            btnCancelClose.SetBounds(569, 562, 75, 23);

            bwSimul.WorkerReportsProgress = true;
            bwSimul.WorkerSupportsCancellation = true;

            ClientSize = new Size(652, 594);
            Controls.Add(tsGeneral);
            Controls.Add(lblExportStepCaption);
            Controls.Add(pbExport);
            Controls.Add(lblSimulStepCaption);
            Controls.Add(pbSimul);
            Controls.Add(lblImportStepCaption);
            Controls.Add(pbImport);
            Controls.Add(lbaLog);
            Controls.Add(tbDestFile);
            Controls.Add(btnStart);
            Controls.Add(btnCancelClose);
            Controls.Add(pnlConfigTop);
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
