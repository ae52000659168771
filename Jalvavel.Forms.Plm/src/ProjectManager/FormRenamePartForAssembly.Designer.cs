using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public partial class FormRenamePartForAssembly
    {
        private System.ComponentModel.IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        private LabelX labelX1;
        protected internal ElnoRa.SPTextBox tbName;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)

                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRenamePartForAssembly));
            btnOk = new ButtonItem();
            btnCancel = new ButtonItem();
            tbName = new ElnoRa.SPTextBox();
            labelX1 = new LabelX();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)barStatus).BeginInit();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = (System.Drawing.Icon)resources.GetObject("btnOk.Icon");
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = global::aps.aicm(305920);
            btnOk.Text = global::aps.aicm(306465);
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = global::aps.aicm(305926);
            btnCancel.Text = global::aps.aicm(305936);
            // 
            // tbName
            // 
            tbName.Border.Class = global::aps.aicm(305998);
            tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            tbName.Location = new System.Drawing.Point(106, 25);
            tbName.MaxLength = 31;
            tbName.Name = global::aps.aicm(306493);
            tbName.PreventEnterBeep = true;
            tbName.Size = new System.Drawing.Size(172, 20);
            tbName.TabIndex = 0;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(labelX1);
            pnlPrincipal.Controls.Add(tbName);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            pnlPrincipal.Size = new System.Drawing.Size(299, 65);
            // 
            // barStatus
            // 
            barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            barStatus.Location = new System.Drawing.Point(1, 85);
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(13, 22);
            labelX1.Name = global::aps.aicm(306012);
            labelX1.Size = new System.Drawing.Size(87, 23);
            labelX1.TabIndex = 1;
            labelX1.Text = global::aps.aicm(306084);
            // 
            // FormRenamePartForAssembly
            // 
            ClientSize = new System.Drawing.Size(301, 128);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = global::aps.aicm(305772);
            Title = global::aps.aicm(306436);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)barStatus).EndInit();
            ResumeLayout(false);

        }
    }
}
