using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written form (in no part; written from FormOperationsManager, which names its controls): the operations module, a
    /// tab holding the operations grid with its selection buttons (select all, none, invert, details) and the checking
    /// buttons (start, stop, cancel) with the checking start, running time and today's duration; a worker runs the
    /// long saves and a one-second timer shows the running time. Plain layout, blank images.
    /// </summary>
    public class FormOperations : Jalvavel.Forms.Base.WA.FormDialog
    {
        private IContainer components;
        internal SuperTabControl tsModeChoser;
        internal SuperTabItem tiOperation;
        internal SuperTabControlPanel pnlOperation;
        internal ElnoRa.SP_DataGridView dgvOperations;
        internal BindingSource bsOperations;
        internal BackgroundWorker backgroundWorker1;
        internal Timer timer1;
        internal ElnoRa.ErrorProvider errorProviderForm;
        internal ImageList ilChecBoxImages;
        internal ButtonX btnCheckingStart;
        internal ButtonX btnCheckingStop;
        internal ButtonX btnCheckingCancel;
        internal ButtonX btnSelectAll;
        internal ButtonX btnUnSelect;
        internal ButtonX btnInvert;
        internal ButtonX btnDetails;
        internal LabelX lblCheckingStart;
        internal LabelX lblCheckingTime;
        internal LabelX lblTodayDuration;

        public FormOperations()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tsModeChoser = new SuperTabControl { Name = "tsModeChoser", Dock = DockStyle.Fill };
            pnlOperation = new SuperTabControlPanel { Name = "pnlOperation", Dock = DockStyle.Fill };
            tiOperation = new SuperTabItem { Name = "tiOperation", Text = "Opérations", AttachedControl = pnlOperation };
            dgvOperations = new ElnoRa.SP_DataGridView { Name = "dgvOperations", Dock = DockStyle.Fill };
            bsOperations = new BindingSource(components);
            backgroundWorker1 = new BackgroundWorker { WorkerSupportsCancellation = true };
            timer1 = new Timer(components) { Interval = 1000 };
            errorProviderForm = new ElnoRa.ErrorProvider(components);
            ilChecBoxImages = new ImageList(components) { ImageSize = new Size(24, 24) };
            foreach (var key in new[] { "Checkbox_Filled_24x24", "Checkbox_Checked_24x24", "Checkbox_Unchecked_24x24" })
                ilChecBoxImages.Images.Add(key, new Bitmap(24, 24));

            btnCheckingStart = Button("btnCheckingStart", "Démarrer");
            btnCheckingStop = Button("btnCheckingStop", "Arrêter");
            btnCheckingCancel = Button("btnCheckingCancel", "Annuler pointage");
            btnSelectAll = Button("btnSelectAll", "Tout");
            btnUnSelect = Button("btnUnSelect", "Aucun");
            btnInvert = Button("btnInvert", "Inverser");
            btnDetails = Button("btnDetails", "Détails");
            lblCheckingStart = new LabelX { Name = "lblCheckingStart", Dock = DockStyle.Left, Width = 250, Visible = false };
            lblCheckingTime = new LabelX { Name = "lblCheckingTime", Dock = DockStyle.Left, Width = 150, Visible = false };
            lblTodayDuration = new LabelX { Name = "lblTodayDuration", Dock = DockStyle.Left, Width = 200, Visible = false };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 50 };
            buttons.Controls.AddRange(new Control[] { btnSelectAll, btnUnSelect, btnInvert, btnDetails, btnCheckingStart, btnCheckingStop, btnCheckingCancel });
            var status = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            status.Controls.AddRange(new Control[] { lblTodayDuration, lblCheckingTime, lblCheckingStart });

            dgvOperations.DataSource = bsOperations;
            pnlOperation.Controls.Add(dgvOperations);
            pnlOperation.Controls.Add(status);
            pnlOperation.Controls.Add(buttons);
            tsModeChoser.Controls.Add(pnlOperation);
            tsModeChoser.Tabs.Add(tiOperation);
            tsModeChoser.SelectedTab = tiOperation;

            pnlMain.Controls.Add(tsModeChoser);
            Name = "FormOperations";
            Size = new Size(1000, 600);
        }

        private static ButtonX Button(string name, string text)
        {
            return new ButtonX { Name = name, Text = text, Width = 130, Height = 44 };
        }
    }
}
