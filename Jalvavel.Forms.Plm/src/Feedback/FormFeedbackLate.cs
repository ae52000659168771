/*
 * Builds a dialog with two large, top-docked count buttons separated by a thin label inside the
 * inherited main panel, plus a close button on the status bar.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Jalvavel.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
    public class FormFeedbackLate : FormBaseDialog
    {        
        private System.ComponentModel.IContainer components;

        public FormFeedbackLate()
        {
            InitializeComponent();
        }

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
                
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;      
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        internal DevComponents.DotNetBar.ButtonItem buttonItem1;
        protected internal ButtonX btnNbQuarantined;
        protected internal ButtonX btnNbWaitCsl;
        private LabelX labelX1;

        /// <summary>
        /// Top-docked controls stack from the last one added downward, so adding btnNbQuarantined,
        /// labelX1, then btnNbWaitCsl puts the wait button first (y 10), the 10-pixel label as a
        /// gap (y 104), then the quarantine button (y 114).
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackLate));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.btnNbWaitCsl = new DevComponents.DotNetBar.ButtonX();
            this.btnNbQuarantined = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Fermer";
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            // 
            // buttonItem1
            // 
            this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem1.Text = "Fermer";
     
            // 
            // btnNbWaitCsl
            // 
            this.btnNbWaitCsl.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNbWaitCsl.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNbWaitCsl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNbWaitCsl.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNbWaitCsl.FocusCuesEnabled = false;
            this.btnNbWaitCsl.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNbWaitCsl.Image = ((System.Drawing.Image)(resources.GetObject("btnNbWaitCsl.Image")));
            this.btnNbWaitCsl.ImageTextSpacing = 30;
            this.btnNbWaitCsl.Location = new System.Drawing.Point(10, 10);
            this.btnNbWaitCsl.Name = "btnNbWaitCsl";
            this.btnNbWaitCsl.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(10);
            this.btnNbWaitCsl.Size = new System.Drawing.Size(550, 94);
            this.btnNbWaitCsl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnNbWaitCsl.TabIndex = 0;
            this.btnNbWaitCsl.Text = "Feedbacks non consolidés : ";
            this.btnNbWaitCsl.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            // 
            // btnNbQuarantined
            // 
            this.btnNbQuarantined.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNbQuarantined.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNbQuarantined.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNbQuarantined.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNbQuarantined.FocusCuesEnabled = false;
            this.btnNbQuarantined.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNbQuarantined.Image = ((System.Drawing.Image)(resources.GetObject("btnNbQuarantined.Image")));
            this.btnNbQuarantined.ImageTextSpacing = 30;
            this.btnNbQuarantined.Location = new System.Drawing.Point(10, 114);
            this.btnNbQuarantined.Name = "btnNbQuarantined";
            this.btnNbQuarantined.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(10);
            this.btnNbQuarantined.Size = new System.Drawing.Size(550, 94);
            this.btnNbQuarantined.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnNbQuarantined.TabIndex = 1;
            this.btnNbQuarantined.Text = "Feedbacks quarantainés dans votre portefeuille : ";
            this.btnNbQuarantined.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Location = new System.Drawing.Point(10, 104);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(550, 10);
            this.labelX1.TabIndex = 2;
            // 
            // FormFeedbackLate
            // 
            this.ClientSize = new System.Drawing.Size(570, 367);
            this.DoubleBuffered = true;
            this.pnlPrincipal.Controls.Add(this.btnNbQuarantined);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.btnNbWaitCsl);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(570, 325);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
            this.stateBar.Location = new System.Drawing.Point(0, 325);
            this.stateBar.Size = new System.Drawing.Size(570, 42);
            // 
            // FormFeedbackLate
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFeedbackLate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormFeedbackLate";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
