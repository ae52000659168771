/*
 * Wraps a database search text box for picking a material grade with Add, Add all and Delete
 * buttons, and turns their clicks into the control's own public events. Pressing Enter in the text
 * box can raise the Add event as if Add were clicked, and after Add handlers run, focus returns to
 * the text box with its text selected. Each time the text box gains focus, its query command is
 * rebuilt by Material_Factory.GetCommandNotInIdList from UsedMatIds. The three Show flags decide
 * which buttons are visible and where the Delete button sits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data.Properties;
using ValvoNia.UI;
using NormeLin.Base.Material;

namespace ElnoRa.Data.StockProducts
{
	[ToolboxBitmap(typeof(TextBoxX))]
	public partial class MaterialGradeInput : SpUserControl
	{
		private bool showAddButton = true;

		private bool showDeleteButton = true;

		private bool showAddAllButton;

		private List<int> usedMatIds;

		/// <summary>
		/// Hides the base property with new, so code that sets Enabled through a plain Control
		/// reference does not reach the extra pnlBase assignment.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				pnlBase.Enabled = value;
			}
		}

		[Category("Kestrel"), DefaultValue(true), Description("Obtient ou définit une valeur indiquant si le bouton Ajouter peut répondre à une interaction utilisateur."), Browsable(true)]
		public bool AddButtonEnabled
		{
			get
			{
				return btnAdd.Enabled;
			}
			set
			{
				btnAdd.Enabled = value;
			}
		}

		[Category("Kestrel"), DefaultValue(true), Description("Obtient ou définit une valeur indiquant si le bouton Supprimer peut répondre à une interaction utilisateur."), Browsable(true)]
		public bool DeleteButtonEnabled
		{
			get
			{
				return btnDelete.Enabled;
			}
			set
			{
				btnDelete.Enabled = value;
			}
		}

		[Category("Kestrel"), DefaultValue(true), Description("Obtient ou définit une valeur indiquant si le contrôle de saisie est actif."), Browsable(true)]
		public bool InputEnabled
		{
			get
			{
				return txtMaterialGrade.Enabled;
			}
			set
			{
				txtMaterialGrade.Enabled = value;
			}
		}

		[Category("Kestrel"), DefaultValue(true), Description("Obtient ou définit une valeur indiquant si la touche entrée permet d'ajouter."), Browsable(true)]
		public bool ReturnKeyToAdd { get; set; } = true;

		[Category("Kestrel"), DefaultValue(true), Description("Affiche le bouton Ajouter."), Browsable(true)]
		public bool ShowAddButton
		{
			get
			{
				return showAddButton;
			}
			set
			{
				showAddButton = value;
				UpdateButtons();
			}
		}

		[Category("Kestrel"), DefaultValue(true), Description("Affiche le bouton Supprimer."), Browsable(true)]
		public bool ShowDeleteButton
		{
			get
			{
				return showDeleteButton;
			}
			set
			{
				showDeleteButton = value;
				UpdateButtons();
			}
		}

		[Category("Kestrel"), DefaultValue(false), Description("Affiche le bouton Ajouter tout."), Browsable(true)]
		public bool ShowAddAllButton
		{
			get
			{
				return showAddAllButton;
			}
			set
			{
				showAddAllButton = value;
				UpdateButtons();
			}
		}

		[Category("Kestrel"), DefaultValue(false), Description("Libellé."), Browsable(true)]
		public string Label
		{
			get
			{
				return lblDesignation.Text;
			}
			set
			{
				lblDesignation.Text = value;
			}
		}

		/// <summary>
		/// Holds the key of the selected row through ValeurCleInt, so a value set here picks the
		/// matching row rather than setting display text.
		/// </summary>
		[Category("Kestrel"), DefaultValue(0.0), Description("Valeur."), Bindable(true), Browsable(true)]
		public object Value
		{
			get
			{
				return txtMaterialGrade.ValeurCleInt;
			}
			set
			{
				txtMaterialGrade.ValeurCleInt = value;
			}
		}

		[Category("Kestrel"), DefaultValue(""), Description("Valeur du texte."), Bindable(true), Browsable(false)]
		public string TextValue => txtMaterialGrade.Text;

		/// <summary>
		/// Read each time the text box gains focus, so a new list or added ids only affect the
		/// search the next time focus enters it.
		/// </summary>
		[Category("Kestrel"), Browsable(false)]
		public List<int> UsedMatIds
		{
			get
			{
				return usedMatIds;
			}
			set
			{
				usedMatIds = value;
			}
		}

		[Category("Kestrel"), Description("Clic sur le bouton Supprimer."), Browsable(true)]
		public event EventHandler DeleteButtonClick;

		[Category("Kestrel"), Description("Clic sur le bouton Ajouter."), Browsable(true)]
		public event EventHandler AddButtonClick;

		[Category("Kestrel"), Description("Clic sur le bouton Ajouter tout."), Browsable(true)]
		public event EventHandler AddAllButtonClick;

		public MaterialGradeInput()
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			InitializeComponent();
			txtMaterialGrade.ModeRequete = true;
			// Starting with an empty list means the first focus hands the factory a list, not
			// null; UpdateButtons then applies the default flags, hiding Add all and moving Delete
			// from 382 to btnAll.Left, 350.
			UsedMatIds = new List<int>();
			UpdateButtons();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			OnAddButtonClick(sender, e);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			OnDeleteButtonClick(sender, e);
		}

		private void btnAll_Click(object sender, EventArgs e)
		{
			OnAddAllButtonClick(sender, e);
		}

		private void txtMaterialGrade_KeyPress(object sender, KeyPressEventArgs e)
		{
			bool num = ReturnKeyToAdd;
			// '\r' is the character for the Enter key; the text box, not btnAdd, becomes the
			// sender passed to Add handlers.
			if (num && e.KeyChar == '\r')
			{
				OnAddButtonClick(sender, e);
			}
		}

		private void OnAddButtonClick(object c, EventArgs e)
		{
			// With no Add subscriber nothing happens, including no refocus or text selection.
			if (this.AddButtonClick != null)
			{
				this.AddButtonClick(c, e);
				FocusInput();
			}
		}

		private void OnAddAllButtonClick(object c, EventArgs e)
		{
			if (this.AddAllButtonClick != null)
			{
				this.AddAllButtonClick(c, e);
			}
		}

		private void OnDeleteButtonClick(object c, EventArgs e)
		{
			if (this.DeleteButtonClick != null)
			{
				this.DeleteButtonClick(c, e);
			}
		}

		private void UpdateButtons()
		{
			btnAdd.Visible = showAddButton;
			btnDelete.Visible = showDeleteButton;
			btnAll.Visible = showAddAllButton;
			// With btnAll at 350: both flags set puts Delete at 382, a 26-pixel button plus a
			// 6-pixel gap; Add all hidden puts Delete at 350 to fill its slot; Add all shown with
			// Delete hidden leaves Delete where it was; btnAdd never moves.
			if (showAddAllButton && showDeleteButton)
			{
				btnDelete.Left = btnAll.Left + 32;
				return;
			}
			if (!showAddAllButton)
			{
				btnDelete.Left = btnAll.Left;
			}
		}

		private void txtMaterialGrade_Enter(object c, EventArgs e)
		{
			// Rebuilt on every entry rather than once, so the command always reflects the current
			// UsedMatIds.
			txtMaterialGrade.Command = global:: NormeLin.Base.Material.Material_Factory.GetCommandNotInIdList(UsedMatIds);
			txtMaterialGrade.Requete = string.Empty;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Makes the text box the first control to receive focus when the control loads.
			base.ActiveControl = txtMaterialGrade;
		}

		private void FocusInput()
		{
			txtMaterialGrade.Focus();
			// Selecting the whole text lets the next typed grade replace the previous one instead
			// of appending to it.
			SelectAll();
		}

		public void Reset()
		{
			// DBNull.Value clears the selection; the designer sets AllowDBNull to true on this
			// text box.
			txtMaterialGrade.ValeurCleInt = DBNull.Value;
		}

		public void SelectAll()
		{
			txtMaterialGrade.SelectionStart = 0;
			txtMaterialGrade.SelectionLength = txtMaterialGrade.Text.Length;
		}
	}
}
