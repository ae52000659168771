using System;
using System.ComponentModel;

namespace ElnoRa.Data.MatCodThk
{
    partial class MatCodInput
    {
        #region Variables

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Variables

        #region Code généré par le Concepteur de composants (ne pas modifier le contenu de cette méthode)

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatCodInput));
            this.PanelButtons = new System.Windows.Forms.Panel();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.txtInput = new ElnoRa.Data.DBSearchTextBox();
            this.btnAll = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.PanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelButtons
            // 
            this.PanelButtons.Controls.Add(this.btnDelete);
            this.PanelButtons.Controls.Add(this.txtInput);
            this.PanelButtons.Controls.Add(this.btnAll);
            this.PanelButtons.Controls.Add(this.btnAdd);
            this.PanelButtons.Controls.Add(this.lblDescription);
            this.PanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelButtons.Location = new System.Drawing.Point(0, 0);
            this.PanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.PanelButtons.Name = "PanelButtons";
            this.PanelButtons.Size = new System.Drawing.Size(415, 28);
            this.PanelButtons.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(382, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(26, 26);
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.TabIndex = 3;
            this.btnDelete.TabStop = false;
            this.btnDelete.Tooltip = "Retirer de la configuration actuelle";
            this.btnDelete.Click += new System.EventHandler(this.MatCodInput_DeleteButtonClick);
            // 
            // txtInput
            // 
            // 
            // 
            // 
            this.txtInput.AffichageIcone = true;
            this.txtInput.AllowDBNull = true;
            this.txtInput.AllowManualBackColor = false;
            this.txtInput.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtInput.AutoCreation = false;
            this.txtInput.bConfirmeCreation = true;
            this.txtInput.Champ = "Mat_Cod";
            this.txtInput.ChampCle = "Mat_Cod_Id";
            this.txtInput.ChampDefaultSort = null;
            this.txtInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtInput.ForbiddenChar = null;
            this.txtInput.GetValRequete = false;
            this.txtInput.HasEmptyRow = false;
            this.txtInput.Location = new System.Drawing.Point(84, 3);
            this.txtInput.Margin = new System.Windows.Forms.Padding(0);
            this.txtInput.MaxLength = 100;
            this.txtInput.MandatoryField = false;
            this.txtInput.ModeRequete = true;
            this.txtInput.Name = "txtInput";
            this.txtInput.ReadOnly = false;
            this.txtInput.Requete = null;
            this.txtInput.SelectionLength = 0;
            this.txtInput.SelectionStart = 0;
            this.txtInput.SelectProfileAuto = false;
            this.txtInput.Size = new System.Drawing.Size(230, 20);
            this.txtInput.TabIndex = 0;
            this.txtInput.Table = "TableName";
            this.txtInput.Titre = "Grade";
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContentPanel_KeyPress);
            this.txtInput.Enter += new System.EventHandler(this.Input_CmdTextChanged);
            // 
            // btnAll
            // 
            this.btnAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAll.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnAll.Image = ((System.Drawing.Image)(resources.GetObject("btnAll.Image")));
            this.btnAll.Location = new System.Drawing.Point(350, 0);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(26, 26);
            this.btnAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAll.TabIndex = 2;
            this.btnAll.TabStop = false;
            this.btnAll.Tooltip = "Ajouter tout";
            this.btnAll.Click += new System.EventHandler(this.MatCodInput_AddenAllButtonClick);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(318, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(26, 26);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.TabIndex = 1;
            this.btnAdd.TabStop = false;
            this.btnAdd.Tooltip = "Mettre à jour la configuration actuelle";
            this.btnAdd.Click += new System.EventHandler(this.MatCodInput_AddButtonClick);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(-4, 2);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(85, 23);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Grade";
            this.lblDescription.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // MatCodInput
            // 
            this.Controls.Add(this.PanelButtons);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(280, 28);
            this.Name = "MatCodInput";
            this.Size = new System.Drawing.Size(415, 28);
            this.PanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PanelButtons;
        private DevComponents.DotNetBar.LabelX lblDescription;
        internal DevComponents.DotNetBar.ButtonX btnAll;
        internal DevComponents.DotNetBar.ButtonX btnAdd;
        private DBSearchTextBox txtInput;
        internal DevComponents.DotNetBar.ButtonX btnDelete;

        #endregion Code généré par le Concepteur de composants
    }
}
