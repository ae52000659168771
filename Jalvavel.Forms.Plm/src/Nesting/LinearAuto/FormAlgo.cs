/*
 * Builds a fixed-size dialog that opens centred on its parent, stays out of the taskbar and has no
 * control box. A panel fills the area above a bottom status bar and holds a progress bar plus two
 * caption and value label pairs. The status bar holds a cancel button. Two background workers are
 * created inside the components container, and only bgwAlgo accepts cancellation requests.
 */
using ValvoNia.UI;

using System.Collections.Generic;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Nesting.LinearAuto
{
    public class FormAlgo : SpOffice2007Form
    {
        private global::System.ComponentModel.IContainer components;

        private global::DevComponents.DotNetBar.Bar barStatus;

        internal global::ValvoNia.UI.SpBackgroundWorker bgwAlgo;

        internal global::DevComponents.DotNetBar.ButtonItem btnCancel;

        internal global::DevComponents.DotNetBar.Controls.ProgressBarX pgbTime;

        internal global::DevComponents.DotNetBar.LabelX lblSolutionFound;

        internal global::DevComponents.DotNetBar.LabelX lblBarNotProcessed;

        private global::DevComponents.DotNetBar.PanelEx panelMain;

        internal global::DevComponents.DotNetBar.LabelX lblTextSolutionAttente;

        /// <summary>
        /// Created with WorkerSupportsCancellation set to false, so cancel requests can go only to
        /// bgwAlgo.
        /// </summary>
        internal global::ValvoNia.UI.SpBackgroundWorker bgwCreateBar;

        internal global::DevComponents.DotNetBar.LabelX lblTextSolution;

        public FormAlgo()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both workers belong to this container, so disposing it releases them with the
                // form.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(FormAlgo));
            this.components = new global::System.ComponentModel.Container();
            this.barStatus = new global::DevComponents.DotNetBar.Bar();
            this.btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
            this.pgbTime = new global::DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblTextSolution = new global::DevComponents.DotNetBar.LabelX();
            this.lblTextSolutionAttente = new global::DevComponents.DotNetBar.LabelX();
            this.lblSolutionFound = new global::DevComponents.DotNetBar.LabelX();
            this.lblBarNotProcessed = new global::DevComponents.DotNetBar.LabelX();
            this.bgwAlgo = new global::ValvoNia.UI.SpBackgroundWorker(this.components);
            this.panelMain = new global::DevComponents.DotNetBar.PanelEx();
            this.bgwCreateBar = new global::ValvoNia.UI.SpBackgroundWorker(this.components);
            ((global::System.ComponentModel.ISupportInitialize)this.barStatus).BeginInit();
            this.panelMain.SuspendLayout();
            base.SuspendLayout();
            this.barStatus.AntiAlias = true;
            this.barStatus.BarType = eBarType.StatusBar;
            this.barStatus.Dock = DockStyle.Bottom;
            this.barStatus.Font = new global::System.Drawing.Font(Translate.o("FontFamily"), 9f);
            this.barStatus.IsMaximized = false;
            this.barStatus.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnCancel
            });
            this.barStatus.ItemSpacing = 15;
            this.barStatus.Location = new global::System.Drawing.Point(0, 128);
            this.barStatus.Name = Translate.o("acua");
            this.barStatus.PaddingRight = 10;
            this.barStatus.RoundCorners = false;
            this.barStatus.Size = new global::System.Drawing.Size(285, 44);
            this.barStatus.Stretch = true;
            this.barStatus.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barStatus.TabIndex = 0;
            this.barStatus.TabStop = false;
            this.barStatus.Text = Translate.o("StatusBar");
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon)componentResourceManager.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = Translate.o("btnCancel");
            this.btnCancel.Text = Translate.o("xarr");
            this.pgbTime.BackgroundStyle.CornerType = eCornerType.Square;
            this.pgbTime.Location = new global::System.Drawing.Point(22, 23);
            this.pgbTime.Name = Translate.o("pgbTime");
            this.pgbTime.Size = new global::System.Drawing.Size(240, 23);
            this.pgbTime.TabIndex = 2;
            this.lblTextSolution.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblTextSolution.Location = new global::System.Drawing.Point(22, 58);
            this.lblTextSolution.Name = Translate.o("lblTextSolution");
            this.lblTextSolution.Size = new global::System.Drawing.Size(173, 23);
            this.lblTextSolution.TabIndex = 3;
            this.lblTextSolution.Text = Translate.o("Solutions found");
            this.lblTextSolutionAttente.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblTextSolutionAttente.Location = new global::System.Drawing.Point(22, 87);
            this.lblTextSolutionAttente.Name = Translate.o("lblTextSolutionAttente");
            this.lblTextSolutionAttente.Size = new global::System.Drawing.Size(173, 23);
            this.lblTextSolutionAttente.TabIndex = 4;
            this.lblTextSolutionAttente.Text = Translate.o("Bar not processed");
            this.lblSolutionFound.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblSolutionFound.Location = new global::System.Drawing.Point(215, 58);
            this.lblSolutionFound.Name = Translate.o("lblSolutionFound");
            this.lblSolutionFound.Size = new global::System.Drawing.Size(47, 23);
            this.lblSolutionFound.TabIndex = 5;
            this.lblSolutionFound.Text = Translate.o("0");
            this.lblSolutionFound.TextAlignment = StringAlignment.Far;
            this.lblBarNotProcessed.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblBarNotProcessed.Location = new global::System.Drawing.Point(215, 87);
            this.lblBarNotProcessed.Name = Translate.o("lblBarNotProcessed");
            this.lblBarNotProcessed.Size = new global::System.Drawing.Size(47, 23);
            this.lblBarNotProcessed.TabIndex = 6;
            this.lblBarNotProcessed.Text = Translate.o("0");
            this.lblBarNotProcessed.TextAlignment = StringAlignment.Far;
            this.bgwAlgo.WorkerSupportsCancellation = true;
            this.panelMain.CanvasColor = SystemColors.Control;
            this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.lblBarNotProcessed);
            this.panelMain.Controls.Add(this.pgbTime);
            this.panelMain.Controls.Add(this.lblSolutionFound);
            this.panelMain.Controls.Add(this.lblTextSolution);
            this.panelMain.Controls.Add(this.lblTextSolutionAttente);
            this.panelMain.DisabledBackColor = Color.Empty;
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new global::System.Drawing.Point(0, 0);
            this.panelMain.Name = Translate.o("panelEx1");
            this.panelMain.Size = new global::System.Drawing.Size(285, 128);
            this.panelMain.Style.Alignment = StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 7;
            this.bgwCreateBar.WorkerSupportsCancellation = false;
            base.ClientSize = new global::System.Drawing.Size(285, 172);
            base.ControlBox = false;
            base.Controls.Add(this.panelMain);
            base.Controls.Add(this.barStatus);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.Name = Translate.o("Form1");
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Text = Translate.o("xtao");
            ((global::System.ComponentModel.ISupportInitialize)this.barStatus).EndInit();
            this.panelMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
