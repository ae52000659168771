using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    partial class FormExportOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.PathTextBox tbExportPath2;
        internal SpTextBox tbBloc;
        internal LabelX lblBloc;
        internal SpTextBox tbCast;
        internal LabelX lblCast;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            } base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbExportPath2 = new ElnoRa.PathTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource();
            this.tbBloc = new ValvoNia.UI.SpTextBox();
            this.tbCast = new ValvoNia.UI.SpTextBox();
            this.lblBloc = new DevComponents.DotNetBar.LabelX();
            this.lblCast = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 144);
            this.stateBar.Size = new System.Drawing.Size(468, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblCast);
            this.pnlPrincipal.Controls.Add(this.lblBloc);
            this.pnlPrincipal.Controls.Add(this.tbCast);
            this.pnlPrincipal.Controls.Add(this.tbBloc);
            this.pnlPrincipal.Controls.Add(this.tbExportPath2);
            this.pnlPrincipal.Size = new System.Drawing.Size(468, 144);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top))));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tbExportPath2
            // 
            this.tbExportPath2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbExportPath2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbExportPath2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "TandemExportPath", true));
            this.tbExportPath2.Enabled = false;
            this.tbExportPath2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbExportPath2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbExportPath2.Location = new System.Drawing.Point(13, 111);
            this.tbExportPath2.MandatoryField = false;
            this.tbExportPath2.Name = "tbExportPath2";
            this.tbExportPath2.ShowNewFolderButton = false;
            this.tbExportPath2.Size = new System.Drawing.Size(444, 20);
            this.tbExportPath2.SupportFilterExtension = true;
            this.tbExportPath2.TabIndex = 2;
            this.tbExportPath2.Text = "";
            this.tbExportPath2.Visible = false;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // tbBloc
            // 
            this.tbBloc.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbBloc.Border.Class = "DateTimeInputBackground";
            this.tbBloc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBloc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbBloc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Bloc", true));
            // 
            // 
            // 
            this.tbBloc.DisabledBackColor = System.Drawing.Color.White;
            this.tbBloc.ForeColor = System.Drawing.Color.Black;
            this.tbBloc.Location = new System.Drawing.Point(94, 30);
            this.tbBloc.Name = "tbBloc";
            this.tbBloc.PreventEnterBeep = true;
            this.tbBloc.Size = new System.Drawing.Size(100, 20);
            this.tbBloc.TabIndex = 5;
            // 
            // lblBloc
            // 
            this.lblBloc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBloc.Location = new System.Drawing.Point(13, 27);
            this.lblBloc.Name = "lblBloc";
            this.lblBloc.Size = new System.Drawing.Size(75, 23);
            this.lblBloc.TabIndex = 7;
            this.lblBloc.Text = "Bloc";
            // 
            // tbCast
            // 
            this.tbCast.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbCast.Border.Class = "DateTimeInputBackground";
            this.tbCast.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCast.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCast.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Cast", true));
            // 
            // 
            // 
            this.tbCast.DisabledBackColor = System.Drawing.Color.White;
            this.tbCast.ForeColor = System.Drawing.Color.Black;
            this.tbCast.Location = new System.Drawing.Point(94, 73);
            this.tbCast.Name = "tbCast";
            this.tbCast.PreventEnterBeep = true;
            this.tbCast.Size = new System.Drawing.Size(230, 20);
            this.tbCast.TabIndex = 6;
            // 
            // lblCast
            // 
            this.lblCast.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCast.Location = new System.Drawing.Point(13, 70);
            this.lblCast.Name = "lblCast";
            this.lblCast.Size = new System.Drawing.Size(75, 23);
            this.lblCast.TabIndex = 8;
            this.lblCast.Text = "Cast";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(468, 186);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
