/*
 * Builds an options dialog on the inherited panel. Its fields bind through bsOptions to
 * ImportOptions properties. The designer sets only the type. The text boxes write back on each
 * change, except the backup path, which updates on validation.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Pronest.Feedback
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so FormImportOptionsManager can replace the design-time type with the live
        /// ImportOptions instance the dialog edits.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private SPTextBox tbWorkstation;
        private LabelX lblWorkstation;
        private SPTextBox tbFileName;
        private LabelX lblFileName;
        private SPTextBox tbNestingId;
        private LabelX lblNestingId;
        private LabelX lblDestPath;
        internal ElnoRa.PathTextBox ptbBackDur;

        public FormImportOptions()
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bsOptions = new System.Windows.Forms.BindingSource(components);
            lblFileName = new DevComponents.DotNetBar.LabelX();
            tbFileName = new ElnoRa.SPTextBox();
            lblWorkstation = new DevComponents.DotNetBar.LabelX();
            tbWorkstation = new ElnoRa.SPTextBox();
            tbNestingId = new ElnoRa.SPTextBox();
            lblNestingId = new DevComponents.DotNetBar.LabelX();
            lblDestPath = new DevComponents.DotNetBar.LabelX();
            ptbBackDur = new ElnoRa.PathTextBox();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).BeginInit();
            SuspendLayout();
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Style.GradientAngle = 90;
            //
            // bsOptions
            //
            bsOptions.DataSource = typeof(ImportOptions);
            //
            //lblFileName
            //
            lblFileName.BackgroundStyle.CornerType = eCornerType.Square;
            lblFileName.Location = new System.Drawing.Point(19, 45);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new System.Drawing.Size(115, 23);
            lblFileName.TabIndex = 0;
            lblFileName.Text = "Question File Name:";
            //
            // tbFileName
            // 
            tbFileName.Border.Class = "TextBoxBorder";
            tbFileName.Border.CornerType = eCornerType.Square;
            tbFileName.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "FileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbFileName.DisabledBackColor = System.Drawing.Color.White;
            tbFileName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbFileName.FocusHighlightEnabled = true;
            tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbFileName.Location = new System.Drawing.Point(141, 48);
            tbFileName.Name = "tbFileName";
            tbFileName.PreventEnterBeep = true;
            tbFileName.Size = new System.Drawing.Size(329, 20);
            tbFileName.TabIndex = 1;
            // 
            // lblWorkstation
            // 
            lblWorkstation.BackgroundStyle.CornerType = eCornerType.Square;
            lblWorkstation.Location = new System.Drawing.Point(19, 110);
            lblWorkstation.Name = "lblWorkstation";
            lblWorkstation.Size = new System.Drawing.Size(115, 23);
            lblWorkstation.TabIndex = 2;
            lblWorkstation.Text = "Workstation:";
            //
            // tbWorkstation
            // 
            tbWorkstation.Border.Class = "TextBoxBorder";
            tbWorkstation.Border.CornerType = eCornerType.Square;
            tbWorkstation.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "WorkstationName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbWorkstation.DisabledBackColor = System.Drawing.Color.White;
            tbWorkstation.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbWorkstation.FocusHighlightEnabled = true;
            tbWorkstation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbWorkstation.Location = new System.Drawing.Point(141, 113);
            tbWorkstation.Name = "tbWorkstation";
            tbWorkstation.PreventEnterBeep = true;
            tbWorkstation.Size = new System.Drawing.Size(329, 20);
            tbWorkstation.TabIndex = 3;
            //
            // tbNestingId
            // 
            tbNestingId.Border.Class = "TextBoxBorder";
            tbNestingId.Border.CornerType = eCornerType.Square;
            tbNestingId.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "DataBaseName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbNestingId.DisabledBackColor = System.Drawing.Color.White;
            tbNestingId.FocusHighlightColor = System.Drawing.SystemColors.Window;
            tbNestingId.FocusHighlightEnabled = true;
            tbNestingId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbNestingId.Location = new System.Drawing.Point(141, 17);
            tbNestingId.Name = "tbNestingId";
            tbNestingId.PreventEnterBeep = true;
            tbNestingId.Size = new System.Drawing.Size(329, 20);
            tbNestingId.TabIndex = 5;
            // 
            // lblNestingId
            // 
            lblNestingId.BackgroundStyle.CornerType = eCornerType.Square;
            lblNestingId.Location = new System.Drawing.Point(19, 14);
            lblNestingId.Name = "lblNestingId";
            lblNestingId.Size = new System.Drawing.Size(115, 23);
            lblNestingId.TabIndex = 4;
            lblNestingId.Text = "Nesting Id:";
            //
            // lblDestPath
            // 
            lblDestPath.BackgroundStyle.CornerType = eCornerType.Square;
            lblDestPath.Location = new System.Drawing.Point(18, 77);
            lblDestPath.Name = "lblDestPath";
            lblDestPath.Size = new System.Drawing.Size(116, 23);
            lblDestPath.TabIndex = 6;
            lblDestPath.Text = "Back Durability File:";
            //
            // ptbBackDur
            //
            ptbBackDur.BackgroundStyle.Class = "TextBoxBorder";
            ptbBackDur.BackgroundStyle.CornerType = eCornerType.Square;
            ptbBackDur.DataBindings.Add(new System.Windows.Forms.Binding("Text", bsOptions, "BackupDirectory", true));
            ptbBackDur.ForeColor = System.Drawing.SystemColors.ControlText;
            ptbBackDur.Location = new System.Drawing.Point(141, 80);
            ptbBackDur.MandatoryField = false;
            ptbBackDur.Name = "ptbBackDur";
            ptbBackDur.ShowNewFolderButton = false;
            ptbBackDur.Size = new System.Drawing.Size(329, 19);
            ptbBackDur.Style = eDotNetBarStyle.StyleManagerControlled;
            ptbBackDur.TabIndex = 7;
            ptbBackDur.Text = "";
            // 
            // FormImportOptions
            //
            ClientSize = new System.Drawing.Size(478, 185);
            pnlPrincipal.Controls.Add(ptbBackDur);
            pnlPrincipal.Controls.Add(lblDestPath);
            pnlPrincipal.Controls.Add(tbNestingId);
            pnlPrincipal.Controls.Add(lblNestingId);
            pnlPrincipal.Controls.Add(tbWorkstation);
            pnlPrincipal.Controls.Add(lblWorkstation);
            pnlPrincipal.Controls.Add(tbFileName);
            pnlPrincipal.Controls.Add(lblFileName);
            pnlPrincipal.Size = new System.Drawing.Size(478, 143);
            HelpId = 149;
            Name = "FormImportOptions";
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ShowInTaskbar = false;
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            stateBar.Location = new System.Drawing.Point(0, 143);
            stateBar.Size = new System.Drawing.Size(478, 42);
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).EndInit();
            ResumeLayout(false);
        }
    }
}
