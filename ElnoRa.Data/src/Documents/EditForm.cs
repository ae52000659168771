/*
 * Shows a small modal progress dialog while a caller-supplied action runs on a BackgroundWorker
 * thread. ShowDialog(action, image, fileName) translates the title and button text, stores the
 * action, starts the worker and then enters the modal loop. The worker runs the action, and its
 * completion handler turns an exception, a cancellation or a normal finish into the DialogResult
 * that ends the loop. The Cancel button and the Escape key both lead to CancelAsync, which the
 * action sees only through the CancellationPending property.
 */
namespace ElnoRa.Data.Documents
{
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Log = ValvoNia.UI.Log;
    using Traduction = ValvoNia.Base.Traduction;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modal dialog that runs an action in the background and closes with OK on success or Cancel
    /// on error.
    /// </summary>
    public class EditForm : SpOffice2007Form
    {
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Runs on a worker thread, so it must not touch UI controls directly.
        /// </summary>
        private Action doActionAction;
        private System.ComponentModel.IContainer components;
        private Bar ExportBar;
        private ButtonItem ItemCancel;
        private PanelEx mainPanel;
        private LabelX pdfLoad;
        private PictureBox pictureBox1;

        public EditForm()
        {
            this.InitializeComponent();
            this.backgroundWorker = new BackgroundWorker();
            // This must stay enabled, because CancelAsync in ItemCancel_Click throws
            // InvalidOperationException when the worker does not support cancellation.
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            base.KeyDown += new KeyEventHandler(this.EditForm_KeyDown);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown here, including the one from a null action, is caught by
            // BackgroundWorker and delivered as e.Error to the completion handler.
            this.doActionAction();
            // This is read after the action returns, so a cancel requested at any time during the
            // run yields Cancel even if the action finished its work.
            e.Cancel = this.backgroundWorker.CancellationPending;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // RunWorkerCompleted runs on the UI thread here, so showing a message box is
                // allowed.
                ElnoRa.MessageBox.Show(e.Error);
                // Setting DialogResult on a modal form closes it, so this line ends the pending
                // ShowDialog call.
                base.DialogResult = DialogResult.Cancel;
            }
            else
            {
                base.DialogResult = e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
            }
        }

        /// <summary>
        /// Exposed so the running action can poll for cancellation from its worker thread.
        /// </summary>
        public bool CancellationPending =>
            this.backgroundWorker.CancellationPending;

        private void EditForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape does nothing while the cancel button is disabled.
                if (this.ItemCancel.Enabled)
                {
                    Log.WriteLogClickButton(this.ItemCancel);
                    // RaiseClick goes through ItemCancel_Click, so Escape and a mouse click share
                    // the same cancellation path.
                    this.ItemCancel.RaiseClick();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditForm));
            this.ExportBar = new Bar();
            this.ItemCancel = new ButtonItem();
            this.mainPanel = new PanelEx();
            this.pdfLoad = new LabelX();
            this.pictureBox1 = new PictureBox();
            this.ExportBar.BeginInit();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.ExportBar.AntiAlias = true;
            this.ExportBar.BarType = eBarType.StatusBar;
            this.ExportBar.Dock = DockStyle.Bottom;
            this.ExportBar.Font = new Font("Segoe UI", 9f);
            this.ExportBar.IsMaximized = false;
            this.ExportBar.Items.AddRange(new BaseItem[] { this.ItemCancel });
            this.ExportBar.Location = new Point(0, 0x61);
            this.ExportBar.Name = "ExportBar";
            this.ExportBar.RoundCorners = false;
            this.ExportBar.Size = new Size(0x123, 0x2a);
            this.ExportBar.Stretch = true;
            this.ExportBar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ExportBar.TabIndex = 0;
            this.ExportBar.TabStop = false;
            this.ExportBar.Text = "bar1";
            this.ItemCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.ItemCancel.Icon = (Icon) resources.GetObject("ItemCancel.Icon");
            this.ItemCancel.ItemAlignment = eItemAlignment.Far;
            this.ItemCancel.Name = "ItemCancel";
            this.ItemCancel.Text = "Cancel";
            this.ItemCancel.Click += new EventHandler(this.ItemCancel_Click);
            this.mainPanel.CanvasColor = SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.pdfLoad);
            this.mainPanel.Controls.Add(this.pictureBox1);
            this.mainPanel.DisabledBackColor = Color.Empty;
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(0x123, 0x61);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 1;
            this.pdfLoad.BackgroundStyle.CornerType = eCornerType.Square;
            this.pdfLoad.Location = new Point(0x15, 0x3a);
            this.pdfLoad.Name = "pdfLoad";
            this.pdfLoad.Size = new Size(0x102, 0x17);
            this.pdfLoad.TabIndex = 1;
            this.pdfLoad.Text = "PDFfile";
            this.pictureBox1.Location = new Point(0x15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x20, 0x20);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            ((ContainerControl) this).AutoScaleDimensions = new SizeF(6f, 13f);
            ((ContainerControl) this).AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x123, 0x8b);
            base.ControlBox = false;
            base.Controls.Add(this.mainPanel);
            base.Controls.Add(this.ExportBar);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EditForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Confirmation";
            this.ExportBar.EndInit();
            this.mainPanel.ResumeLayout(false);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
        }

        private void ItemCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending; the action must poll CancellationPending
            // and stop, or the dialog stays open.
            this.backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Hides the parameterless ShowDialog, which would show the dialog with no work and no way
        /// to close.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new DialogResult ShowDialog()
        {
            throw new InvalidOperationException();
        }

        public DialogResult ShowDialog(Action action, Image image, string fileName)
        {
            base.Text = Traduction.TradWord(base.Text);
            this.pdfLoad.Text = fileName;
            this.ItemCancel.Text = Traduction.TradWord(this.ItemCancel.Text);
            this.pictureBox1.Image = image;
            // The action is stored before the worker starts because DoWork reads this field on the
            // worker thread.
            this.doActionAction = action;
            // The worker starts before the modal loop; its completion sets DialogResult, which
            // closes the dialog once it is shown.
            this.backgroundWorker.RunWorkerAsync();
            // Returns OK after a normal finish, and Cancel after an error or a cancel request.
            return base.ShowDialog();
        }
    }
}
