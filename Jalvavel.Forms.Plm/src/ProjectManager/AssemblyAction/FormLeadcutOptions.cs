/*
 * Builds a dialog that adds OK and Cancel buttons to the inherited stateBar and docks a lead-cut
 * option control over the inherited pnlPrincipal; captions in braces are keys.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    /// <summary>
    /// Dialog shell. Its panel is filled by a LeadcutOptionControl, and the stateBar holds the OK
    /// and Cancel buttons that the manager wires up.
    /// </summary>
    public class FormLeadcutOptions : FormBaseDialog
    {
        private IContainer components = null;

        public FormLeadcutOptions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The designer container owns the binding source, so disposing it releases that source
        /// before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sizes stack: the 573-pixel panel above the 42-pixel bar fills the 615-pixel client
        /// height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormLeadcutOptions));
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.bsLeadcutOptions = new global::System.Windows.Forms.BindingSource(this.components);
            this.leadcutOptionControl = new Jalvavel.Forms.Plm.ProjectManager.PartAction.Leadcut.LeadcutOptionControl();
            ((global::System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsLeadcutOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "{CGlobal.ValidEd}";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "{CGlobal.Cancel}";
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(
new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 573);
            this.stateBar.Size = new System.Drawing.Size(439, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(this.leadcutOptionControl);
            pnlPrincipal.Size = new System.Drawing.Size(439, 573);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            pnlPrincipal.TabIndex = 0;
            // 
            // bsLeadcutOptions
            // 
            this.bsLeadcutOptions.DataSource = typeof(ValvoNia.Cad.Robot.LeadcutOptions);
            // 
            // leadcutOptionControl
            // 
            this.leadcutOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leadcutOptionControl.LeadcutOptionsBindable = resources.GetString("leadcutOptionControl.LeadcutOptionsBindable");
            this.leadcutOptionControl.Location = new System.Drawing.Point(0, 0);
            this.leadcutOptionControl.Name = "leadcutOptionControl";
            this.leadcutOptionControl.Size = new System.Drawing.Size(439, 573);
            this.leadcutOptionControl.TabIndex = 0;
            // 
            // FormLeadcutOptions
            // 
            this.ClientSize = new System.Drawing.Size(439, 615);
            this.DoubleBuffered = true;
            base.HelpId = 251;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLeadcutOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{ProjAsmAct.LeadOpts.LeadcutOption}";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bsLeadcutOptions)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Internal so the dialog manager can attach Click handlers and read Enabled.
        /// </summary>
        internal ButtonItem btnOk;

        internal ButtonItem btnCancel;

        internal BindingSource bsLeadcutOptions;

        internal PartAction.Leadcut.LeadcutOptionControl leadcutOptionControl;
    }
}
