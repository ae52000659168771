// Written form (in no part; written from FormListCurrentProductionJobsManager, which names its controls).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// The employee's current-jobs list: the jobs grid over its binding source, a one-second timer for the running
    /// times, the check-box image list, and a bar holding the stop, cancel and quit buttons, laid out as
    /// FormListCheckingProductionJob. Plain layout, no images.
    /// </summary>
    public class FormListCurrentProductionJobs : WaFormBase
    {
        private IContainer components;
        internal ElnoRa.SP_DataGridView dgvProductionJobs;
        internal BindingSource bsProductionJobs;
        internal Timer timer;
        internal ImageList ilChecBoxImages;
        public ButtonItem btnStopChecking;
        public ButtonItem btnCancelChecking;
        public ButtonItem btnQuit;

        public FormListCurrentProductionJobs()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new Container();
            bsProductionJobs = new BindingSource(components);
            // The manager adds one second to each running job per tick.
            timer = new Timer(components) { Interval = 1000 };
            ilChecBoxImages = new ImageList(components);
            dgvProductionJobs = new ElnoRa.SP_DataGridView
            {
                Name = "dgvProductionJobs",
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                DataSource = bsProductionJobs,
            };
            btnStopChecking = new ButtonItem { Name = "btnStopChecking", Text = "btnStopChecking", ItemAlignment = eItemAlignment.Far };
            btnCancelChecking = new ButtonItem { Name = "btnCancelChecking", Text = "btnCancelChecking", ItemAlignment = eItemAlignment.Far };
            btnQuit = new ButtonItem { Name = "btnQuit", Text = "btnQuit", ItemAlignment = eItemAlignment.Far };
            var barBtnAction = new Bar { Name = "barBtnAction", BarType = eBarType.StatusBar, Dock = DockStyle.Bottom, Height = 39, Stretch = true };
            barBtnAction.Items.AddRange(new BaseItem[] { btnStopChecking, btnCancelChecking, btnQuit });

            Controls.Add(dgvProductionJobs);
            Controls.Add(barBtnAction);
            ClientSize = new Size(734, 361);
            KeyPreview = true;
            Name = "FormListCurrentProductionJobs";
            Text = "FormListCurrentProductionJobs";
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }
    }
}
