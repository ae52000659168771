namespace QuavoRio.Import4D
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QuavoRio.Forms;

    public class FormImport4DOptions : FormOptions
    {
        #region Constructors

        public FormImport4DOptions()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Forms Events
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
        #endregion Forms Events

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsUserOptions = new System.Windows.Forms.BindingSource(this.components);
            this.gbxUpdate = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxArchiveFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxUpdateActualStartDate = new DevComponents.DotNetBar.Controls.CheckBoxX();

            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserOptions)).BeginInit();
            this.gbxUpdate.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlOptions
            // 
            this.pnlOptions.Size = new System.Drawing.Size(578, 209);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gbxUpdate);
            this.pnlPrincipal.Size = new System.Drawing.Size(578, 167);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 167);
            this.stateBar.Size = new System.Drawing.Size(578, 42);
            // 
            // bsUserOptions
            // 
            this.bsUserOptions.DataSource = typeof(QuavoRio.Import4D.Import4DUserOptions);
            // 
            // gbxUpdate
            // 
            this.gbxUpdate.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxUpdate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbxUpdate.Controls.Add(this.cbxArchiveFile);
            this.gbxUpdate.Controls.Add(this.cbxUpdateActualStartDate);
            this.gbxUpdate.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxUpdate.Location = new System.Drawing.Point(12, 12);
            this.gbxUpdate.Name = "gbxUpdate";
            this.gbxUpdate.Size = new System.Drawing.Size(553, 142);
            // 
            // gbxUpdate
            // 
            this.gbxUpdate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxUpdate.Style.BackColorGradientAngle = 90;
            this.gbxUpdate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxUpdate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxUpdate.Style.BorderBottomWidth = 1;
            this.gbxUpdate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxUpdate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxUpdate.Style.BorderLeftWidth = 1;
            this.gbxUpdate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxUpdate.Style.BorderRightWidth = 1;
            this.gbxUpdate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxUpdate.Style.BorderTopWidth = 1;
            this.gbxUpdate.Style.CornerDiameter = 4;
            this.gbxUpdate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxUpdate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxUpdate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxUpdate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // gbxUpdate
            // 
            this.gbxUpdate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxUpdate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxUpdate.TabIndex = 1;
            this.gbxUpdate.Text = "Update 4D Tasks";
            // 
            // cbxUpdateActualStartDate
            // 
            this.cbxUpdateActualStartDate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUserOptions, "UpdateActualStartDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxUpdateActualStartDate.Location = new System.Drawing.Point(13, 15);
            this.cbxUpdateActualStartDate.Name = "cbxUpdateActualStartDate";
            this.cbxUpdateActualStartDate.Size = new System.Drawing.Size(360, 23);
            this.cbxUpdateActualStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxUpdateActualStartDate.TabIndex = 0;
            this.cbxUpdateActualStartDate.Text = "Update Actual Start Date";
            // 
            // cbxUpdateActualStartDate
            // 
            this.cbxUpdateActualStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbxArchiveFile
            // 
            this.cbxArchiveFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUserOptions, "ArchiveFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxArchiveFile.Location = new System.Drawing.Point(13, 44);
            this.cbxArchiveFile.Name = "cbxArchiveFile";
            this.cbxArchiveFile.Size = new System.Drawing.Size(360, 23);
            this.cbxArchiveFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxArchiveFile.TabIndex = 1;
            this.cbxArchiveFile.Text = "Archive 4D File";
            // 
            // cbxArchiveFile
            // 
            this.cbxArchiveFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FormImport4DOptions
            // 
            this.ClientSize = new System.Drawing.Size(578, 209);
            this.DoubleBuffered = true;
            this.Name = "FormImport4DOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsUserOptions)).EndInit();
            this.gbxUpdate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.BindingSource bsUserOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxUpdate;
        internal CheckBoxX cbxUpdateActualStartDate;
        internal CheckBoxX cbxArchiveFile;
        private System.ComponentModel.IContainer components;


        #endregion

    }
}
