using System;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FormCreateMef : ValvoNia.UI.SpOffice2007Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelEx panelMefName;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbProcess;
        internal System.ComponentModel.BackgroundWorker bgwProcess;
        private DevComponents.DotNetBar.LabelX lblName;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.SPTextBox tbxMefNam;        
        protected internal ElnoRa.ErrorProvider errorProviderForm;

        public FormCreateMef()
        {
            InitializeComponent();
        }

        #region Méthodes héritées

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.CloseEnabled = false;
        }


        protected override void Dispose(bool disposing)
        {
            if (this.bar1 != null)
            {
                this.bar1.Dispose();
                this.bar1 = null;
            }
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Méthodes héritées

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateMef));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelMefName = new DevComponents.DotNetBar.PanelEx();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.tbxMefNam = new ElnoRa.SPTextBox();
            this.pbProcess = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.bgwProcess = new System.ComponentModel.BackgroundWorker();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.panelMefName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "Action";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bar1.Location = new System.Drawing.Point(0, 116);
            this.bar1.Name = "Action";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(387, 42);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "Action";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Valider";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "A&nnuler";
            // 
            // panelMefName
            // 
            this.panelMefName.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMefName.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelMefName.Controls.Add(this.lblName);
            this.panelMefName.Controls.Add(this.tbxMefNam);
            this.panelMefName.Controls.Add(this.pbProcess);
            this.panelMefName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMefName.Location = new System.Drawing.Point(0, 0);
            this.panelMefName.Name = "panelMefName";
            this.panelMefName.Size = new System.Drawing.Size(387, 116);
            this.panelMefName.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMefName.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMefName.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelMefName.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMefName.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMefName.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMefName.Style.GradientAngle = 90;
            this.panelMefName.TabIndex = 0;
            // 
            // lblName
            // 
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(12, 29);
            this.lblName.Name = "labelX2";
            this.lblName.Size = new System.Drawing.Size(87, 23);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Nom FA14 ";
            // 
            // tbxMefNam
            // 
            // 
            // 
            // 
            this.tbxMefNam.Border.Class = "TextBoxBorder";
            this.tbxMefNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxMefNam.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxMefNam.Location = new System.Drawing.Point(105, 30);
            this.tbxMefNam.Name = "tbxMefNam";
            this.tbxMefNam.Size = new System.Drawing.Size(234, 20);
            this.tbxMefNam.TabIndex = 0;
            // 
            // pbProcess
            // 
            this.pbProcess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.pbProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbProcess.Location = new System.Drawing.Point(12, 80);
            this.pbProcess.Name = "pbProcess";
            this.pbProcess.Size = new System.Drawing.Size(362, 23);
            this.pbProcess.TabIndex = 9;
            this.pbProcess.TabStop = false;
            this.pbProcess.TextVisible = true;
            // 
            // bgwProcess
            // 
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.WorkerSupportsCancellation = true;
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // FormCreateMef
            // 
            this.ClientSize = new System.Drawing.Size(387, 158);
            this.Controls.Add(this.panelMefName);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateMef";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Créer un customer Edition";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.panelMefName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
