using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using System;
namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormPlateNestingEquiv : FormBaseDialog
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.ComponentModel.BackgroundWorker bgwProcess;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        protected internal ElnoRa.ErrorProvider errorProviderForm;
        internal System.Windows.Forms.ImageList ilNodes;
        internal ButtonItem btnIgnore;
        internal TvPlateNestingEquiv tvEquivalences;

        public FormPlateNestingEquiv()
        {
            InitializeComponent();
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateNestingEquiv));
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.btnIgnore = new ButtonItem();
            this.ilNodes = new System.Windows.Forms.ImageList(this.components);
            this.bgwProcess = new System.ComponentModel.BackgroundWorker();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.tvEquivalences = new TvPlateNestingEquiv();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnIgnore});
            this.stateBar.Location = new System.Drawing.Point(0, 406);
            this.stateBar.Size = new System.Drawing.Size(510, 42);
            // 
            // bgwProcess
            // 
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.WorkerSupportsCancellation = true;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // tvEquivalences
            // 
            this.tvEquivalences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEquivalences.Location = new System.Drawing.Point(0, 0);
            this.tvEquivalences.Name = "tvEquivalences";
            this.tvEquivalences.Size = new System.Drawing.Size(510, 406);
            this.tvEquivalences.TabIndex = 0;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tvEquivalences);
            this.pnlPrincipal.Size = new System.Drawing.Size(510, 406);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // ilNodes
            // 
            this.ilNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodes.ImageStream")));
            this.ilNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodes.Images.SetKeyName(0, "Wait_small");
            this.ilNodes.Images.SetKeyName(1, "Nesting_small");
            this.ilNodes.Images.SetKeyName(2, "NestDet_small");
            // 
            // btnIgnore
            // 
            this.btnIgnore.BeginGroup = true;
            this.btnIgnore.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnIgnore.Icon = ((System.Drawing.Icon)(resources.GetObject("btnIgnore.Icon")));
            this.btnIgnore.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Text = "btnIgnore";
            this.btnIgnore.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "btnCancel";
            // 
            // FormPlateNestingEquiv
            // 
            this.ClientSize = new System.Drawing.Size(510, 448);
            this.DoubleBuffered = true;
            this.HelpId = 189;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("this.Icon")));
            this.Name = "FormPlateNestingEquiv";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tôle équivalentes";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.CloseEnabled = false;
        }
    }
}
