namespace Jalvavel.Interfaces.Feedback.Trumpf
{
    partial class FormImportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal ElnoRa.Data.DBSearchTextBox dbstbWs;
        internal DevComponents.DotNetBar.LabelX lblUserName;
        internal System.Windows.Forms.BindingSource bsOptions;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dbstbWs = new ElnoRa.Data.DBSearchTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblUserName = new DevComponents.DotNetBar.LabelX();
            this.chManageOseon = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbLinkImport = new ElnoRa.Data.DBSearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 73);
            this.stateBar.Size = new System.Drawing.Size(363, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dbLinkImport);
            this.pnlPrincipal.Controls.Add(this.chManageOseon);
            this.pnlPrincipal.Controls.Add(this.dbstbWs);
            this.pnlPrincipal.Controls.Add(this.lblUserName);
            this.pnlPrincipal.Size = new System.Drawing.Size(363, 73);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dbstbWs
            // 
            this.dbstbWs.AffichageIcone = true;
            this.dbstbWs.AllowDBNull = true;
            this.dbstbWs.AllowManualBackColor = false;
            this.dbstbWs.AutoCreation = false;
            this.dbstbWs.bConfirmeCreation = true;
            this.dbstbWs.Champ = "WS_NAME";
            this.dbstbWs.ChampCle = "IDMA";
            this.dbstbWs.ChampDefaultSort = null;
            this.dbstbWs.DataBindings.Add(new System.Windows.Forms.Binding("DBText", this.bsOptions, "WsName", true));
            this.dbstbWs.ForbiddenChar = null;
            this.dbstbWs.GetValRequete = false;
            this.dbstbWs.HasEmptyRow = false;
            this.dbstbWs.Location = new System.Drawing.Point(125, 18);
            this.dbstbWs.MandatoryField = false;
            this.dbstbWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWs.MaxLength = 32767;
            this.dbstbWs.ModeRequete = false;
            this.dbstbWs.Name = "dbstbWs";
            this.dbstbWs.ReadOnly = false;
            this.dbstbWs.Requete = null;
            this.dbstbWs.SelectionLength = 0;
            this.dbstbWs.SelectionStart = 0;
            this.dbstbWs.SelectProfileAuto = false;
            this.dbstbWs.Size = new System.Drawing.Size(225, 20);
            this.dbstbWs.TabIndex = 21;
            this.dbstbWs.Table = "MACHINE";
            this.dbstbWs.Titre = null;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Feedback.Trumpf.ImportOptions);
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUserName.Location = new System.Drawing.Point(12, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(86, 18);
            this.lblUserName.TabIndex = 20;
            this.lblUserName.Text = "Machine :";
            // 
            // chManageOseon
            // 
            this.chManageOseon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chManageOseon.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsDalvezo", true));
            this.chManageOseon.Location = new System.Drawing.Point(12, 44);
            this.chManageOseon.Name = "chManageOseon";
            this.chManageOseon.Size = new System.Drawing.Size(225, 23);
            this.chManageOseon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chManageOseon.TabIndex = 22;
            this.chManageOseon.Text = "Dalvezo";
            // 
            // dbLinkImport
            // 
            this.dbLinkImport.AffichageIcone = true;
            this.dbLinkImport.AllowDBNull = true;
            this.dbLinkImport.AllowManualBackColor = false;
            this.dbLinkImport.AutoCreation = false;
            this.dbLinkImport.bConfirmeCreation = true;
            this.dbLinkImport.Champ = "LinkImportField";
            this.dbLinkImport.ChampCle = "LinkImportKey";
            this.dbLinkImport.ChampDefaultSort = null;
            this.dbLinkImport.DataBindings.Add(new System.Windows.Forms.Binding("DBText", this.bsOptions, "LinkImportName", true));
            this.dbLinkImport.ForbiddenChar = null;
            this.dbLinkImport.GetValRequete = false;
            this.dbLinkImport.HasEmptyRow = false;
            this.dbLinkImport.Location = new System.Drawing.Point(125, 44);
            this.dbLinkImport.MandatoryField = false;
            this.dbLinkImport.Margin = new System.Windows.Forms.Padding(0);
            this.dbLinkImport.MaxLength = 32767;
            this.dbLinkImport.ModeRequete = true;
            this.dbLinkImport.Name = "dbLinkImport";
            this.dbLinkImport.ReadOnly = false;
            this.dbLinkImport.Requete = null;
            this.dbLinkImport.SelectionLength = 0;
            this.dbLinkImport.SelectionStart = 0;
            this.dbLinkImport.SelectProfileAuto = false;
            this.dbLinkImport.Size = new System.Drawing.Size(225, 20);
            this.dbLinkImport.TabIndex = 23;
            this.dbLinkImport.Table = "LinkImportTable";
            this.dbLinkImport.Titre = null;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(363, 115);
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        internal DevComponents.DotNetBar.Controls.CheckBoxX chManageOseon;
        internal ElnoRa.Data.DBSearchTextBox dbLinkImport;
    }
}
