namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    partial class AutoMarkOptionsControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mAutoMarkOptions != null)
                mAutoMarkOptions.PropertyChanged -= AutoMarkOptions_PropertyChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.superTabStrip1 = new DevComponents.DotNetBar.SuperTabStrip();
            this.stiMasterPart = new DevComponents.DotNetBar.SuperTabItem();
            this.stiFinishedPart = new DevComponents.DotNetBar.SuperTabItem();
            this.stiSubAssenblyPart = new DevComponents.DotNetBar.SuperTabItem();
            this.stiOtherPart = new DevComponents.DotNetBar.SuperTabItem();
            this.chkHidePartBelow = new DevComponents.DotNetBar.CheckBoxItem();
            this.pakAutoMarkOptions = new System.Windows.Forms.BindingSource(this.components);
            this.autoMarkTypeOptionsControl = new Jalvavel.Forms.Plm.ProjectManager.PartAction.AutoMarkTypeOptionsControl();
            this.stiAllPart = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.superTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pakAutoMarkOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // superTabStrip1
            // 
            this.superTabStrip1.AutoSelectAttachedControl = false;
            this.superTabStrip1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.superTabStrip1.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.superTabStrip1.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.superTabStrip1.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.superTabStrip1.BackgroundStyle.BorderRightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.superTabStrip1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.superTabStrip1.ContainerControlProcessDialogKey = true;
            this.superTabStrip1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabStrip1.ControlBox.MenuBox,
            this.superTabStrip1.ControlBox.CloseBox});
            this.superTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.superTabStrip1.FixedTabSize = new System.Drawing.Size(0, 25);
            this.superTabStrip1.ForeColor = System.Drawing.Color.Black;
            this.superTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.superTabStrip1.Name = "superTabStrip1";
            this.superTabStrip1.ReorderTabsEnabled = false;
            this.superTabStrip1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabStrip1.SelectedTabIndex = 3;
            this.superTabStrip1.Size = new System.Drawing.Size(736, 27);
            this.superTabStrip1.TabCloseButtonHot = null;
            this.superTabStrip1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiAllPart,
            this.stiMasterPart,
            this.stiFinishedPart,
            this.stiSubAssenblyPart,
            this.stiOtherPart,
            this.chkHidePartBelow});
            this.superTabStrip1.TabFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.superTabStrip1.TabIndex = 0;
            this.superTabStrip1.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabStrip1_SelectedTabChanged);
            // 
            // 
            // 
            this.superTabStrip1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabStrip1.ControlBox.MenuBox.Name = "";
            this.superTabStrip1.ControlBox.MenuBox.Visible = false;
            this.superTabStrip1.ControlBox.Name = "";
            // 
            // stiMasterPart
            // 
            this.stiMasterPart.GlobalItem = false;
            this.stiMasterPart.Name = "stiMasterPart";
            this.stiMasterPart.Text = "Sous-Ensemble";
            this.stiMasterPart.Visible = false;
            // 
            // stiFinishedPart
            // 
            this.stiFinishedPart.GlobalItem = false;
            this.stiFinishedPart.Name = "stiFinishedPart";
            this.stiFinishedPart.Text = "Pièce Usinée";
            this.stiFinishedPart.Visible = false;
            // 
            // stiSubAssenblyPart
            // 
            this.stiSubAssenblyPart.GlobalItem = false;
            this.stiSubAssenblyPart.Name = "stiSubAssenblyPart";
            this.stiSubAssenblyPart.Text = "SS Composants";
            this.stiSubAssenblyPart.Visible = false;
            // 
            // stiOtherPart
            // 
            this.stiOtherPart.GlobalItem = false;
            this.stiOtherPart.Name = "stiOtherPart";
            this.stiOtherPart.Text = "Autre";
            this.stiOtherPart.Visible = false;
            // 
            // chkHidePartBelow
            // 
            this.chkHidePartBelow.BeginGroup = true;
            this.chkHidePartBelow.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pakAutoMarkOptions, "PartTypeConfiguration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkHidePartBelow.Name = "chkHidePartBelow";
            this.chkHidePartBelow.Text = "Masquer pièces en dessous";
            this.chkHidePartBelow.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkHidePartBelow_CheckedChanged);
            // 
            // pakAutoMarkOptions
            // 
            this.pakAutoMarkOptions.DataSource = typeof(Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions);
            // 
            // autoMarkTypeOptionsControl
            // 
            this.autoMarkTypeOptionsControl.BackColor = System.Drawing.Color.Transparent;
            this.autoMarkTypeOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkTypeOptionsControl.Location = new System.Drawing.Point(0, 27);
            this.autoMarkTypeOptionsControl.Name = "autoMarkTypeOptionsControl";
            this.autoMarkTypeOptionsControl.Size = new System.Drawing.Size(736, 573);
            this.autoMarkTypeOptionsControl.TabIndex = 1;
            // 
            // stiAllPart
            // 
            this.stiAllPart.GlobalItem = false;
            this.stiAllPart.Name = "stiAllPart";
            this.stiAllPart.Text = "Général";
            // 
            // AutoMarkOptionsControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.autoMarkTypeOptionsControl);
            this.Controls.Add(this.superTabStrip1);
            this.Name = "AutoMarkOptionsControl";
            this.Size = new System.Drawing.Size(736, 600);
            ((System.ComponentModel.ISupportInitialize)(this.superTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pakAutoMarkOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SuperTabStrip superTabStrip1;
        private DevComponents.DotNetBar.SuperTabItem stiMasterPart;
        private DevComponents.DotNetBar.SuperTabItem stiFinishedPart;
        private DevComponents.DotNetBar.SuperTabItem stiSubAssenblyPart;
        private DevComponents.DotNetBar.SuperTabItem stiOtherPart;
        private DevComponents.DotNetBar.CheckBoxItem chkHidePartBelow;
        private AutoMarkTypeOptionsControl autoMarkTypeOptionsControl;
        private System.Windows.Forms.BindingSource pakAutoMarkOptions;
        private DevComponents.DotNetBar.SuperTabItem stiAllPart;

    }
}
