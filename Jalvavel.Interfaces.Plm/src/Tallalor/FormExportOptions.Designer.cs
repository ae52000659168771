using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class FormExportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) { if (components != null) { components.Dispose(); } }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            this.chkQuantity = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.chkUseRealProfile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblUseRealProfile = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 137);
            this.stateBar.Size = new System.Drawing.Size(606, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.chkUseRealProfile);
            this.pnlPrincipal.Controls.Add(this.lblUseRealProfile);
            this.pnlPrincipal.Controls.Add(this.chkQuantity);
            this.pnlPrincipal.Controls.Add(this.lblQuantity);
            this.pnlPrincipal.Size = new System.Drawing.Size(606, 137);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // chkQuantity
            // 
            this.chkQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ExplodeQuantity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkQuantity.Location = new System.Drawing.Point(149, 11);
            this.chkQuantity.Name = "chkQuantity";
            this.chkQuantity.Size = new System.Drawing.Size(100, 23);
            this.chkQuantity.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chkQuantity.TabIndex = 7;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(12, 12);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(130, 23);
            this.lblQuantity.TabIndex = 6;
            this.lblQuantity.Text = "Explode quantities";
            // 
            // chkUseRealProfile
            // 
            this.chkUseRealProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUseRealProfile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "UseRealProfiles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkUseRealProfile.Location = new System.Drawing.Point(149, 40);
            this.chkUseRealProfile.Name = "chkUseRealProfile";
            this.chkUseRealProfile.Size = new System.Drawing.Size(100, 23);
            this.chkUseRealProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chkUseRealProfile.TabIndex = 9;
            // 
            // lblUseRealProfile
            // 
            this.lblUseRealProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUseRealProfile.Location = new System.Drawing.Point(12, 41);
            this.lblUseRealProfile.Name = "lblUseRealProfile";
            this.lblUseRealProfile.Size = new System.Drawing.Size(130, 23);
            this.lblUseRealProfile.TabIndex = 8;
            this.lblUseRealProfile.Text = "Use real profiles";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(606, 179);
            this.HelpId = 162;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        internal DevComponents.DotNetBar.Controls.CheckBoxX chkQuantity;
        internal DevComponents.DotNetBar.LabelX lblQuantity;
        internal BindingSource bsOptions;
        #endregion
    }
}
