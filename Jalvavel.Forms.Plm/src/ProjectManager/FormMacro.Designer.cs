namespace Jalvavel.Forms.Plm.ProjectManager
{
    partial class FormMacro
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez
        /// pas le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormMacro));
            this.bsMacroDetailsViewInfo = new System.Windows.Forms.BindingSource(this.components);
            this.uma = new DevComponents.DotNetBar.PanelEx();
            this.ctxMenuMacros = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmBtnChangeMacroMachine = new DevComponents.DotNetBar.ButtonItem();
            this.lblSelectMacroWorkstation = new DevComponents.DotNetBar.LabelItem();
            this.cbSelectMacroWorkstation = new DevComponents.DotNetBar.ComboBoxItem();
            this.dgvMacro = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroDetailsViewInfo)).BeginInit();
            this.uma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenuMacros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMacro)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.uma);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "uWorkstation_uSelect";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "Champ";
            this.ecCle0.ChampCle = "ChampCle";
            this.ecCle0.Table = "Table";
            // 
            // FormMacro
            // 
            this.LabelKey1 = "uWorkstation_uSelect";
            this.Name = "FormMacro";
            this.Titre = "Modifier";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            // 
            // dgvMacro
            // 
            this.dgvMacro.AllowExpandButtons = false;
            this.dgvMacro.AllowUserToAddRows = false;
            this.dgvMacro.AllowUserToChangeEditGrid = true;
            this.dgvMacro.AllowUserToDeleteRows = false;
            this.dgvMacro.AllowUserToResizeColumns = true;
            this.dgvMacro.AllowUserToResizeRows = false;
            this.dgvMacro.AutoGenerateColumns = false;
            this.dgvMacro.BackgroundColor = System.Drawing.Color.White;
            this.dgvMacro.CanEditGrid = false;
            this.dgvMacro.CanShowToolBar = true;
            this.dgvMacro.ColumnHeaderVisible = true;
            this.dgvMacro.DataMember = "";
            this.dgvMacro.DataSource = this.bsMacroDetailsViewInfo;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMacro.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMacro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMacro.EditGrid = false;
            this.dgvMacro.EnableButtonNewInBar = false;
            this.dgvMacro.EnableButtonSupprInBar = false;
            this.dgvMacro.EnableWaitAnim = false;
            this.dgvMacro.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvMacro.Location = new System.Drawing.Point(0, 0);
            this.dgvMacro.ManualConfigMode = false;
            this.dgvMacro.Margin = new System.Windows.Forms.Padding(4);
            this.dgvMacro.MultiSelect = true;
            this.dgvMacro.Name = "dGrVMacroInfo";
            this.dgvMacro.OverridedParent = null;
            this.dgvMacro.RowHeadersVisible = true;
            this.dgvMacro.SaveConfig = false;
            this.dgvMacro.ShowColumnContextMenu = true;
            this.dgvMacro.ShowToolBar = false;
            this.dgvMacro.Size = new System.Drawing.Size(1141, 313);
            this.dgvMacro.SortString = null;
            this.dgvMacro.StringAlphaNumeric = true;
            this.dgvMacro.SupportFiltering = false;
            this.dgvMacro.SupportMove = false;
            this.dgvMacro.TabIndex = 7;
            this.dgvMacro.TradContext = 0;
            this.dgvMacro.VirtualMode = false;
            // 
            // bsMacroDetailsViewInfo
            // 
            this.bsMacroDetailsViewInfo.DataSource = typeof(NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Table);
            // 
            // uma
            // 
            this.uma.CanvasColor = System.Drawing.SystemColors.Control;
            this.uma.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.uma.Controls.Add(this.ctxMenuMacros);
            this.uma.Controls.Add(this.dgvMacro);
            this.uma.DisabledBackColor = System.Drawing.Color.Empty;
            this.uma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uma.Location = new System.Drawing.Point(1, 1);
            this.uma.Name = "pnlMacroInfoGrid";
            this.uma.Size = new System.Drawing.Size(1141, 313);
            this.uma.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.uma.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.uma.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.uma.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.uma.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.uma.Style.GradientAngle = 90;
            this.uma.TabIndex = 19;
            // 
            // ctxMenuMacros
            // 
            this.ctxMenuMacros.AntiAlias = true;
            this.ctxMenuMacros.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.ctxMenuMacros.Font = new System.Drawing.Font("Arial", 9F);
            this.ctxMenuMacros.IsMaximized = false;
            this.ctxMenuMacros.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnChangeMacroMachine});
            this.ctxMenuMacros.Location = new System.Drawing.Point(429, 110);
            this.ctxMenuMacros.Name = "cmBarMacroButtons";
            this.ctxMenuMacros.Size = new System.Drawing.Size(87, 27);
            this.ctxMenuMacros.Stretch = true;
            this.ctxMenuMacros.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ctxMenuMacros.TabIndex = 8;
            this.ctxMenuMacros.TabStop = false;
            // 
            // cmBtnChangeMacroMachine
            // 
            this.cmBtnChangeMacroMachine.AutoExpandOnClick = true;
            this.cmBtnChangeMacroMachine.Name = "cmBtnChangeMacroMachine";
            this.cmBtnChangeMacroMachine.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblSelectMacroWorkstation,
            this.cbSelectMacroWorkstation});
            this.cmBtnChangeMacroMachine.Text = "Modifier";
            // 
            // lblSelectMacroWorkstation
            // 
            this.lblSelectMacroWorkstation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblSelectMacroWorkstation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.lblSelectMacroWorkstation.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblSelectMacroWorkstation.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.lblSelectMacroWorkstation.Name = "lblSelectMacroWorkstation";
            this.lblSelectMacroWorkstation.PaddingBottom = 1;
            this.lblSelectMacroWorkstation.PaddingLeft = 10;
            this.lblSelectMacroWorkstation.PaddingTop = 1;
            this.lblSelectMacroWorkstation.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.lblSelectMacroWorkstation.Text = "Changer la macro pour:";
            // 
            // cbSelectMacroWorkstation
            // 
            this.cbSelectMacroWorkstation.DropDownHeight = 106;
            this.cbSelectMacroWorkstation.Name = "cbSelectMacroWorkstation";
            // 
            // FormMacro
            // 
            this.ActiveKey2 = false;
            this.HelpId = 220;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroDetailsViewInfo)).EndInit();
            this.uma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctxMenuMacros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMacro)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        internal System.Windows.Forms.BindingSource bsMacroDetailsViewInfo;
        private DevComponents.DotNetBar.PanelEx uma;
        internal ElnoRa.SP_DataGridView dgvMacro;
        internal DevComponents.DotNetBar.ContextMenuBar ctxMenuMacros;
        internal DevComponents.DotNetBar.ButtonItem cmBtnChangeMacroMachine;
        internal DevComponents.DotNetBar.LabelItem lblSelectMacroWorkstation;
        internal DevComponents.DotNetBar.ComboBoxItem cbSelectMacroWorkstation;


    }
}
