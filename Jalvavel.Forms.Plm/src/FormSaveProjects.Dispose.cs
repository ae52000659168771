/*
 * Builds and releases the controls of a project export dialog. InitializeComponent docks a status
 * bar with two buttons at the bottom and a filling main panel above it. That panel stacks a title
 * strip, a fixed-height path row (path box, search box, phase checkbox) and a checkbox list of
 * projects. Layout is suspended while properties are set and resumed at the end.
 */
namespace Jalvavel.Forms.Plm
{
    partial class FormSaveProjects
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Eseguire la pulizia delle risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose call, not when disposing
            // is false.
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            // The base call runs in every case, so the form's own resources are freed even when
            // components is null.
            base.Dispose( disposing );
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaveProjects));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.lblPath = new DevComponents.DotNetBar.LabelX();
            this.ptbPath = new ElnoRa.PathTextBox();
            this.chbPhase = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlPath = new DevComponents.DotNetBar.PanelEx();
            this.lvProjects = new ElnoRa.SpListView();
            this.lvHeaderId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lvHeaderName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lblProjects = new DevComponents.DotNetBar.PanelEx();
            this.lblTitle = new DevComponents.DotNetBar.PanelEx();
            this.lblVersioni = new DevComponents.DotNetBar.LabelX();
            this.bgwLoadProjects = new System.ComponentModel.BackgroundWorker();
            this.tbFind = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvProjects.WorkingArea)).BeginInit();
            this.lblProjects.SuspendLayout();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Calibri", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bar1.Location = new System.Drawing.Point(0, 392);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(574, 44);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar1.TabIndex = 14;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "btnCancel";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlPrincipal.Controls.Add(this.lblProjects);
            this.pnlPrincipal.Controls.Add(this.pnlPath);
            this.pnlPrincipal.Controls.Add(this.lblTitle);
            this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(574, 392);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 15;
            // 
            // lblPath
            // 
            // 
            // 
            // 
            this.lblPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPath.Location = new System.Drawing.Point(22, 23);
            this.lblPath.Name = "lblPath";
            this.lblPath.PaddingLeft = 5;
            this.lblPath.Size = new System.Drawing.Size(67, 17);
            this.lblPath.TabIndex = 1;
            this.lblPath.Text = "Percorso :";
            // 
            // ptbPath
            // 
            // 
            // 
            // 
            this.ptbPath.BackgroundStyle.Class = "TextBoxBorder";
            this.ptbPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptbPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbPath.Location = new System.Drawing.Point(20, 0);
            this.ptbPath.MandatoryField = false;
            this.ptbPath.Name = "ptbPath";
            this.ptbPath.ShowNewFolderButton = false;
            this.ptbPath.Size = new System.Drawing.Size(534, 20);
            this.ptbPath.TabIndex = 0;
            this.ptbPath.Text = "";
            this.ptbPath.ValidateOnValidPath = true;
            // 
            // chbPhase
            // 
            // 
            // 
            // 
            this.chbPhase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPhase.CheckValueIndeterminate = "";
            this.chbPhase.Location = new System.Drawing.Point(362, 40);
            this.chbPhase.Name = "chbPhase";
            this.chbPhase.Size = new System.Drawing.Size(192, 23);
            this.chbPhase.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbPhase.TabIndex = 2;
            this.chbPhase.Text = "Includi i file di condivisione di fase";
            // 
            // pnlPath
            // 
            this.pnlPath.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPath.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlPath.Controls.Add(this.tbFind);
            this.pnlPath.Controls.Add(this.lblPath);
            this.pnlPath.Controls.Add(this.ptbPath);
            this.pnlPath.Controls.Add(this.chbPhase);
            this.pnlPath.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPath.Location = new System.Drawing.Point(0, 25);
            this.pnlPath.MaximumSize = new System.Drawing.Size(0, 70);
            this.pnlPath.MinimumSize = new System.Drawing.Size(0, 70);
            this.pnlPath.Name = "pnlPath";
            this.pnlPath.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlPath.Size = new System.Drawing.Size(574, 70);
            this.pnlPath.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPath.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlPath.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlPath.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlPath.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlPath.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPath.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPath.Style.GradientAngle = 90;
            this.pnlPath.TabIndex = 1;
            this.pnlPath.TabStop = true;
            // 
            // lvProjects
            // 
            this.lvProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProjects.EnableMessageOverlay = false;
            this.lvProjects.EnableWaitAnim = false;
            // 
            // 
            // 
            this.lvProjects.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvProjects.ListView.CheckBoxes = true;
            this.lvProjects.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvHeaderId,
            this.lvHeaderName});
            this.lvProjects.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProjects.ListView.EnableMessageOverlay = false;
            this.lvProjects.ListView.EnableWaitAnim = false;
            this.lvProjects.ListView.Location = new System.Drawing.Point(0, 1);
            this.lvProjects.ListView.MessageOverlay = "";
            this.lvProjects.ListView.Name = "listViewExAdv1";
            this.lvProjects.ListView.Size = new System.Drawing.Size(532, 238);
            this.lvProjects.ListView.TabIndex = 1;
            this.lvProjects.ListView.UseCompatibleStateImageBehavior = false;
            this.lvProjects.ListView.View = System.Windows.Forms.View.Details;
            this.lvProjects.Location = new System.Drawing.Point(20, 10);
            this.lvProjects.MessageOverlay = "";
            this.lvProjects.Name = "lvProjects";
            this.lvProjects.Size = new System.Drawing.Size(534, 267);
            this.lvProjects.SortColumn = 0;
            this.lvProjects.SortColumnOrder = (int)System.Windows.Forms.SortOrder.None;
            this.lvProjects.TabIndex = 2;
            // 
            // 
            // 
            this.lvProjects.WorkingArea.AntiAlias = true;
            this.lvProjects.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.lvProjects.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvProjects.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.lvProjects.WorkingArea.Font = new System.Drawing.Font("Calibri", 9F);
            this.lvProjects.WorkingArea.IsMaximized = false;
            this.lvProjects.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.lvProjects.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.lvProjects.WorkingArea.Name = "panelEx1";
            this.lvProjects.WorkingArea.PaddingBottom = 0;
            this.lvProjects.WorkingArea.RoundCorners = false;
            this.lvProjects.WorkingArea.Size = new System.Drawing.Size(532, 26);
            this.lvProjects.WorkingArea.Stretch = true;
            this.lvProjects.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.lvProjects.WorkingArea.TabIndex = 0;
            this.lvProjects.WorkingArea.TabStop = false;
            this.lvProjects.WorkingArea.Text = "listView";
            // 
            // 
            // 
            this.lvHeaderId.Text = "Codice";
            this.lvHeaderId.Width = 160;
            // 
            // 
            // 
            this.lvHeaderName.Text = "Descrizione";
            this.lvHeaderName.Width = 160;
            // 
            // lblProjects
            // 
            this.lblProjects.CanvasColor = System.Drawing.SystemColors.Control;
            this.lblProjects.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.lblProjects.Controls.Add(this.lvProjects);
            this.lblProjects.DisabledBackColor = System.Drawing.Color.Empty;
            this.lblProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProjects.Location = new System.Drawing.Point(0, 95);
            this.lblProjects.Name = "lblProjects";
            this.lblProjects.Padding = new System.Windows.Forms.Padding(20, 10, 20, 20);
            this.lblProjects.Size = new System.Drawing.Size(574, 297);
            this.lblProjects.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.lblProjects.Style.BackColor1.Alpha = ((byte)(0));
            this.lblProjects.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.lblProjects.Style.BackColor2.Alpha = ((byte)(0));
            this.lblProjects.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.lblProjects.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblProjects.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.lblProjects.Style.GradientAngle = 90;
            this.lblProjects.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.lblTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.lblTitle.Controls.Add(this.lblVersioni);
            this.lblTitle.DisabledBackColor = System.Drawing.Color.Empty;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(574, 25);
            this.lblTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.lblTitle.Style.BackColor1.Alpha = ((byte)(0));
            this.lblTitle.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.lblTitle.Style.BackColor2.Alpha = ((byte)(0));
            this.lblTitle.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.lblTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.lblTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.lblTitle.Style.GradientAngle = 90;
            this.lblTitle.TabIndex = 0;
            // 
            // lblVersioni
            // 
            // 
            // 
            // 
            this.lblVersioni.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVersioni.Location = new System.Drawing.Point(22, 7);
            this.lblVersioni.Name = "lblVersioni";
            this.lblVersioni.Size = new System.Drawing.Size(75, 17);
            this.lblVersioni.TabIndex = 0;
            this.lblVersioni.Text = "Seleziona i progetti";
            // 
            // tbFind
            // 
            // 
            // 
            // 
            this.tbFind.Border.Class = "TextBoxBorder";
            this.tbFind.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFind.DisabledBackColor = System.Drawing.Color.White;
            this.tbFind.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbFind.FocusHighlightEnabled = true;
            this.tbFind.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFind.Location = new System.Drawing.Point(20, 41);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(244, 20);
            this.tbFind.TabIndex = 1;
            // 
            // FormSaveProjects
            // 
            this.ClientSize = new System.Drawing.Size(574, 436);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.HelpId = 83;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormSaveProjects";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Esporta progetto";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.lblProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvProjects.WorkingArea)).EndInit();
            this.pnlPath.ResumeLayout(false);
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.PanelEx pnlPrincipal;
        private DevComponents.DotNetBar.LabelX lblPath;
        internal ElnoRa.PathTextBox ptbPath;
        /// <summary>
        /// Its inner ListView has checkboxes and the Codice and Descrizione columns, each 160
        /// pixels wide.
        /// </summary>
        internal ElnoRa.SpListView lvProjects;
        private DevComponents.DotNetBar.PanelEx lblProjects;
        internal System.ComponentModel.BackgroundWorker bgwLoadProjects;
        private System.Windows.Forms.ColumnHeader lvHeaderId;
        private System.Windows.Forms.ColumnHeader lvHeaderName;
        private DevComponents.DotNetBar.PanelEx lblTitle;
        private DevComponents.DotNetBar.LabelX lblVersioni;
        internal ElnoRa.SPTextBox tbFind;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPhase;
        /// <summary>
        /// Equal minimum and maximum sizes keep this row 70 pixels tall.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlPath;
    }
}
