namespace ElnoRa.Data.StockProducts
{
	partial class MaterialGradeInput
	{
		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Panel pnlBase;

		private global::DevComponents.DotNetBar.LabelX lblDesignation;

		internal global::DevComponents.DotNetBar.ButtonX btnAll;

		internal global::DevComponents.DotNetBar.ButtonX btnAdd;

		private DBSearchTextBox txtMaterialGrade;

		internal global::DevComponents.DotNetBar.ButtonX btnDelete;

		/// <summary>
		/// Libère les ressources utilisées.
		/// </summary>
		/// <param name="disposing">True si les ressources managées doivent être supprimées ; sinon False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MaterialGradeInput));
			pnlBase = new global::System.Windows.Forms.Panel();
			btnDelete = new global::DevComponents.DotNetBar.ButtonX();
			txtMaterialGrade = new DBSearchTextBox();
			btnAll = new global::DevComponents.DotNetBar.ButtonX();
			btnAdd = new global::DevComponents.DotNetBar.ButtonX();
			lblDesignation = new global::DevComponents.DotNetBar.LabelX();
			pnlBase.SuspendLayout();
			base.SuspendLayout();
			pnlBase.Controls.Add(btnDelete);
			pnlBase.Controls.Add(txtMaterialGrade);
			pnlBase.Controls.Add(btnAll);
			pnlBase.Controls.Add(btnAdd);
			pnlBase.Controls.Add(lblDesignation);
			pnlBase.Dock = global::System.Windows.Forms.DockStyle.Fill;
			pnlBase.Location = new global::System.Drawing.Point(0, 0);
			pnlBase.Margin = new global::System.Windows.Forms.Padding(0);
			pnlBase.Name = "pnlBase";
			pnlBase.Size = new global::System.Drawing.Size(415, 28);
			pnlBase.TabIndex = 0;
			btnDelete.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			btnDelete.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
			btnDelete.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnDelete.Image = (global::System.Drawing.Image)resources.GetObject("btnDelete.Image");
			btnDelete.Location = new global::System.Drawing.Point(382, 0);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new global::System.Drawing.Size(26, 26);
			btnDelete.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			btnDelete.TabIndex = 4;
			btnDelete.TabStop = false;
			btnDelete.Tooltip = "Supprimer";
			btnDelete.Click += new global::System.EventHandler(btnDelete_Click);
			txtMaterialGrade.AffichageIcone = true;
			txtMaterialGrade.AllowDBNull = true;
			txtMaterialGrade.AllowManualBackColor = false;
			txtMaterialGrade.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
			txtMaterialGrade.AutoCreation = false;
			txtMaterialGrade.bConfirmeCreation = true;
			txtMaterialGrade.Champ = "DesignationField";
			txtMaterialGrade.ChampCle = "KeyField";
			txtMaterialGrade.ChampDefaultSort = null;
			txtMaterialGrade.Font = new global::System.Drawing.Font(DefaultFont.FontFamily, 8.25F);
			txtMaterialGrade.ForbiddenChar = null;
			txtMaterialGrade.HasEmptyRow = false;
			txtMaterialGrade.Location = new global::System.Drawing.Point(84, 4);
			txtMaterialGrade.MandatoryField = false;
			txtMaterialGrade.Margin = new global::System.Windows.Forms.Padding(0);
			txtMaterialGrade.MaxLength = 100;
			txtMaterialGrade.ModeRequete = true;
			txtMaterialGrade.Name = "txtMaterialGrade";
			txtMaterialGrade.ReadOnly = false;
			txtMaterialGrade.Requete = null;
			txtMaterialGrade.SelectionLength = 0;
			txtMaterialGrade.SelectionStart = 0;
			txtMaterialGrade.Size = new global::System.Drawing.Size(230, 20);
			txtMaterialGrade.TabIndex = 1;
			txtMaterialGrade.Table = "MaterialGradeTable";
			txtMaterialGrade.Titre = "MaterialGradeTitle";
			txtMaterialGrade.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(txtMaterialGrade_KeyPress);
			txtMaterialGrade.Enter += new global::System.EventHandler(txtMaterialGrade_Enter);
			btnAll.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			btnAll.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
			btnAll.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnAll.Image = (global::System.Drawing.Image)resources.GetObject("btnAll.Image");
			btnAll.Location = new global::System.Drawing.Point(350, 0);
			btnAll.Name = "btnAll";
			btnAll.Size = new global::System.Drawing.Size(26, 26);
			btnAll.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			btnAll.TabIndex = 3;
			btnAll.TabStop = false;
			btnAll.Tooltip = "Ajouter toutes les barres ayant des mesures similaires";
			btnAll.Click += new global::System.EventHandler(btnAll_Click);
			btnAdd.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			btnAdd.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
			btnAdd.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			btnAdd.Image = (global::System.Drawing.Image)resources.GetObject("btnAdd.Image");
			btnAdd.Location = new global::System.Drawing.Point(318, 0);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new global::System.Drawing.Size(26, 26);
			btnAdd.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			btnAdd.TabIndex = 2;
			btnAdd.TabStop = false;
			btnAdd.Tooltip = "Ajouter les barres avec des mesures similaires";
			btnAdd.Click += new global::System.EventHandler(btnAdd_Click);
			lblDesignation.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
			lblDesignation.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			lblDesignation.Location = new global::System.Drawing.Point(-4, 2);
			lblDesignation.Name = "lblDesignation";
			lblDesignation.Size = new global::System.Drawing.Size(85, 23);
			lblDesignation.TabIndex = 0;
			lblDesignation.Text = "Désignation";
			lblDesignation.TextAlignment = global::System.Drawing.StringAlignment.Center;
			base.Controls.Add(pnlBase);
			base.Margin = new global::System.Windows.Forms.Padding(0);
			MinimumSize = new global::System.Drawing.Size(280, 28);
			base.Name = "MaterialGradeInput";
			base.Size = new global::System.Drawing.Size(415, 28);
			pnlBase.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
