/*
 * Provides a labelled input row for picking a material code by key from a database search box,
 * with Add, Add-all and Delete buttons whose clicks are forwarded to public events. The search
 * box's query is rebuilt from CompanyId each time the box receives focus, so CompanyId must be set
 * before the user enters it. When ReturnKeyToAdd is on, pressing Enter in the box raises the same
 * event as Add, and after an Add notification the box is refocused with its text selected. The
 * Show properties feed UpdateButtons, which sets button visibility and moves Delete into the
 * Add-all slot when Add-all is hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ElnoRa.Design;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Graphics;
using System.Drawing;
using System.Drawing.Drawing2D;
using NormeLin.Base.Material_Cod;
using ValvoNia.UI;

namespace ElnoRa.Data.MatCodThk
{
    /// <summary>
    /// Contrôle d'entrée de valeur avec ajout et suppression d'éléments.
    /// </summary>
    [ToolboxBitmap(typeof(TextBoxX))]
    public partial class MatCodInput : SpUserControl
    {
        #region Champs

        /// <summary>
        /// Passed to the material code query factory on each focus of the search box; it stays at
        /// -1 until a caller sets CompanyId.
        /// </summary>
        private int _companyId = -1;
        /// <summary>
        /// False by default, so the Add-all button starts hidden and Delete starts in its slot.
        /// </summary>
        private bool _showAddAllBtn;
        private bool _showAddBtn = true;
        private bool _showDeleteBtn = true;
        private bool _returnKeyToAdd = true;

        /// <summary>
        /// Raised both by the Add button and by the Enter key in the search box; the sender is
        /// whichever of the two triggered it.
        /// </summary>
        [Category(CategoriesAttribute.SelbeRel.Name),
        Browsable(true),
        Description("Clic sur le bouton Ajouter.")
        ]
        public event EventHandler AddButtonClick;

        [Category(CategoriesAttribute.SelbeRel.Name),
        Browsable(true),
        Description("Clic sur le bouton Supprimer.")
        ]
        public event EventHandler DeleteButtonClick;

        [Category(CategoriesAttribute.SelbeRel.Name),
        Browsable(true),
        Description("Clic sur le bouton Ajouter tout.")
        ]
        public event EventHandler AddAllButtonClick;

        #endregion Champs

        #region Constructeurs

        /// <summary>
        /// UpdateButtons must run after InitializeComponent, because it reads and moves the
        /// designer-created buttons, which are null before that call.
        /// </summary>
        public MatCodInput()
        {
            DoubleBuffered = true;
            // User painting with optimized double buffering and a transparent back color lets the
            // control draw over its parent without flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            InitializeComponent();
            UpdateButtons();
        }

        #endregion Constructeurs

        #region Propriétés

        /// <summary>
        /// Changing this does not touch the current query; the new id is only used the next time
        /// the search box gets focus.
        /// </summary>
        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Obtient ou définit l'identifiant de la compagnie.")
        ]
        public int CompanyId
        {
            get
            {
                return _companyId;
            }
            set
            {
                _companyId = value;
            }
        }

        /// <summary>
        /// Hides the base property rather than overriding it, so setting Enabled through a
        /// base-typed reference skips the panel update below.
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
                // The panel holding every child control is enabled or disabled together with the
                // control itself.
                PanelButtons.Enabled = value;
            }
        }

        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Obtient ou définit une valeur indiquant si le bouton Ajouter peut répondre à une interaction utilisateur."),
        DefaultValue(true)
        ]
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

        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Obtient ou définit une valeur indiquant si le bouton Supprimer peut répondre à une interaction utilisateur."),
        DefaultValue(true)
        ]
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

        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Obtient ou définit une valeur indiquant si le contrôle de saisie est actif."),
        DefaultValue(true)
        ]
        public bool InputEnabled
        {
            get
            {
                return txtInput.Enabled;
            }
            set
            {
                txtInput.Enabled = value;
            }
        }

        /// <summary>
        /// Read by ContentPanel_KeyPress; when false, Enter is passed to the search box without
        /// raising AddButtonClick.
        /// </summary>
        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Obtient ou définit une valeur indiquant si la touche entrée permet d'ajouter."),
        DefaultValue(true)
        ]
        public bool ReturnKeyToAdd
        {
            get
            {
                return _returnKeyToAdd;
            }
            set
            {
                _returnKeyToAdd = value;
            }
        }

        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Affiche le bouton Ajouter."),
        DefaultValue(true)
        ]
        public bool ShowAddButton
        {
            get
            {
                return _showAddBtn;
            }
            set
            {
                _showAddBtn = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// The field starts at true, so the Delete button is shown from construction, matching the
        /// declared default.
        /// </summary>
        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Affiche le bouton Supprimer."),
        DefaultValue(true)
        ]
        public bool ShowDeleteButton
        {
            get
            {
                return _showDeleteBtn;
            }
            set
            {
                _showDeleteBtn = value;
                UpdateButtons();
            }
        }

        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Affiche le bouton Ajouter tout."),
        DefaultValue(false)
        ]
        public bool ShowAddAllButton
        {
            get
            {
                return _showAddAllBtn;
            }
            set
            {
                _showAddAllBtn = value;
                UpdateButtons();
            }
        }

        [Browsable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Description("Libellé."),
        DefaultValue(false)
        ]
        public string Label
        {
            get
            {
                return lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }

        /// <summary>
        /// Reads and writes the selected key of the search box, not its displayed text; Reset
        /// stores DBNull.Value here.
        /// </summary>
        [Bindable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Browsable(true),
        Description("Valeur."),
        DefaultValue(0d)
        ]
        public new object Value
        {
            get
            {
                return txtInput.ValeurCleInt;
            }
            set
            {
                txtInput.ValeurCleInt = value;
            }
        }

        /// <summary>
        /// Read-only: it returns the text currently shown in the search box, which may not match a
        /// stored key.
        /// </summary>
        [Bindable(true),
        Category(CategoriesAttribute.SelbeRel.Name),
        Browsable(false),
        Description("Valeur du texte."),
        DefaultValue("")
        ]
        public string TextValue
        {
            get
            {
                return txtInput.Text;
            }
        }

        #endregion Propriétés

        #region Méthodes

        /// <summary>
        /// Wired to the search box's Enter event, so the query is recomputed from the current
        /// company id on every focus, before the user starts searching.
        /// </summary>
        void Input_CmdTextChanged(object c, EventArgs e)
        {
            txtInput.Requete = Material_Cod_Factory.sRequeteIdNamMaterialCodForCompany(_companyId);
        }

        void MatCodInput_AddButtonClick(object c, EventArgs e)
        {
            RaiseMatCodAdded(c, e);
        }

        private void MatCodInput_DeleteButtonClick(object c, EventArgs e)
        {
            RaiseDeleteButtonClick(c, e);
        }

        private void MatCodInput_AddenAllButtonClick(object c, EventArgs e)
        {
            RaiseMatCodAddedAll(c, e);
        }

        /// <summary>
        /// Keys.Enter cast to char is the carriage return character typed by the Enter key. The
        /// event is not marked handled, so the box still receives the key.
        /// </summary>
        private void ContentPanel_KeyPress(object c, KeyPressEventArgs e)
        {
            if (_returnKeyToAdd == true && e.KeyChar == ((char)Keys.Enter))
            {
                RaiseMatCodAdded(c, e);
            }
        }

        /// <summary>
        /// Envoi l'evenement AddButtonClick avec le contrôle en parametre.
        /// </summary>
        private void RaiseMatCodAdded(object c, EventArgs e)
        {
            // With no subscriber nothing happens, and the focus is not moved back to the search
            // box.
            if (AddButtonClick != null)
            {
                AddButtonClick(c, e);

                // Refocusing and selecting the text after the handlers run lets the user type the
                // next code straight over the previous one.
                SetFocusOnTextBox();
            }
        }

        /// <summary>
        /// Envoi l'evenement AddAllButtonClick avec le contrôle en parametre.
        /// </summary>
        private void RaiseMatCodAddedAll(object c, EventArgs e)
        {
            if (AddAllButtonClick != null)
            {
                AddAllButtonClick(c, e);
            }
        }

        /// <summary>
        /// Envoi l'evenement DeleteButtonClick avec le contrôle en parametre.
        /// </summary>
        private void RaiseDeleteButtonClick(object c, EventArgs e)
        {
            if (DeleteButtonClick != null)
            {
                DeleteButtonClick(c, e);
            }
        }

        /// <summary>
        /// Designer positions are Add at 318, Add-all at 350 and Delete at 382, each button 26
        /// wide.
        /// </summary>
        private void UpdateButtons()
        {
            btnAdd.Visible = _showAddBtn;
            btnDelete.Visible = _showDeleteBtn;

            btnAll.Visible = _showAddAllBtn;

            // With Add-all and Delete both shown, Delete goes to 350 + 32 = 382, its designer
            // position, restoring it if an earlier call had moved it.
            if (_showAddAllBtn && _showDeleteBtn)
            {
                btnDelete.Left = btnAll.Left + 32;
            }
            else if (!_showAddAllBtn)
            {
                btnDelete.Left = btnAll.Left;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Gives the search box the initial focus when the control is first loaded.
            ActiveControl = txtInput;
        }

        private void SetFocusOnTextBox()
        {
            txtInput.Focus();
            // Called after Focus so the selection is made on the box that now holds the caret.
            SelectAll();
        }

        public void Reset()
        {
            txtInput.ValeurCleInt = DBNull.Value;
        }

        /// <summary>
        /// Selectionne tout le test du textbox.
        /// </summary>
        public void SelectAll()
        {
            txtInput.SelectionStart = 0;
            // Selects from the first character to the end; with empty text the length is 0 and
            // nothing is selected.
            txtInput.SelectionLength = txtInput.Text.Length;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the designer's component container when one was created, then lets the
                // base class release its own resources.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Méthodes
    }
}
