/*
 * A WinForms user control that lays out a caption, a DBSearchTextBox for entering a key value, and
 * up to three buttons (add, add all, delete) inside one docked panel. Each button click, and the
 * Return key when ReturnKeyToAdd is true, is passed on as the control's own AddButtonClick,
 * AddAllButtonClick or DeleteButtonClick event, with the original sender and event args. After an
 * add handler runs, focus goes back to the text box with all its text selected, ready for the next
 * entry. The three Show flags are stored in fields, and every setter reruns
 * AfficherOuNonBoutonsValider, which sets button visibility and moves the delete button. Value and
 * Reset read and write the text box's ValeurCleInt directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using ZalneBex.Enums;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace ElnoRa.Data.StockProducts
{
    /// <summary>
    /// Reuses the TextBoxX toolbox icon for this control in the designer.
    /// </summary>
    [ToolboxBitmap(typeof(DevComponents.DotNetBar.Controls.TextBoxX))]
    public class TreatmentInput : SpUserControl
    {
        /// <summary>
        /// Unlike the other two Show flags this starts false, so the add-all button stays hidden
        /// until ShowAddAllButton is set; this matches its DefaultValue(false).
        /// </summary>
        bool bShowAddAllButton = false;

        #region public bool Enabled
        /// <summary>
        /// Obtient ou définit une valeur indiquant si le contrôle est actif.
        /// </summary>
        public new bool Enabled {
            get { return base.Enabled; }
            // Because this hides the base property with new, only calls made through a
            // TreatmentInput reference also set the panel that hosts every child control.
            set { base.Enabled = value; pneLibelleEtSelection.Enabled = value; }
        }
        #endregion
        #region public bool AddButtonEnabled
        /// <summary>
        /// Obtient ou définit une valeur indiquant si le bouton Ajouter peut répondre à une interaction utilisateur.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(true),
        Description("Obtient ou définit une valeur indiquant si le bouton Ajouter peut répondre à une interaction utilisateur.")]
        public bool AddButtonEnabled {
            // Only the button's own state changes; txtSaisie_KeyPress reaches
            // ExecuterActionAjouter without checking it.
            get { return btnAdd.Enabled; }
            set { btnAdd.Enabled = value; }
        }
        #endregion
        #region public bool DeleteButtonEnabled
        /// <summary>
        /// Obtient ou définit une valeur indiquant si le bouton Supprimer peut répondre à une interaction utilisateur.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(true),
        Description("Obtient ou définit une valeur indiquant si le bouton Supprimer peut répondre à une interaction utilisateur.")]
        public bool DeleteButtonEnabled {
            get { return btnSupprimer.Enabled; }
            set { btnSupprimer.Enabled = value; }
        }
        #endregion
        #region public bool InputEnabled
        /// <summary>
        /// Obtient ou définit une valeur indiquant si le contrôle de saisie est actif.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(true), Description("Obtient ou définit une valeur indiquant si le contrôle de saisie est actif.")]
        public bool InputEnabled {
            get { return txtSaisie.Enabled; }
            set { txtSaisie.Enabled = value; }
        }
        #endregion
        #region public bool ReturnKeyToAdd
        /// <summary>
        /// Read on every key press in txtSaisie_KeyPress, so changing it takes effect immediately.
        /// </summary>
        bool bReturnKeyToAdd = true;
        /// <summary>
        /// Obtient ou définit une valeur indiquant si la touche entrée permet d'ajouter.
        /// </summary>
        [Category("Contoso"), Browsable(true), Description("Obtient ou définit une valeur indiquant si la touche entrée permet d'ajouter."), DefaultValue(true)]
        public bool ReturnKeyToAdd {
            get { return bReturnKeyToAdd; }
            set { bReturnKeyToAdd = value; }
        }
        #endregion
        #region public bool ShowAddButton
        bool bShowAddButton = true;
        /// <summary>
        /// Affiche le bouton Ajouter.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(true), Description("Affiche le bouton Ajouter.")]
        public bool ShowAddButton
        {
            get { return bShowAddButton; }
            set {
                bShowAddButton = value;
                // Layout is recomputed on each set, so the order in which the three Show
                // properties are assigned does not matter.
                AfficherOuNonBoutonsValider();
            }
        }
        #endregion
        #region public bool ShowDeleteButton
        bool bShowDeleteButton = true;
        /// <summary>
        /// Affiche le bouton Supprimer.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(true), Description("Affiche le bouton Supprimer.")]
        public bool ShowDeleteButton
        {
            get { return bShowDeleteButton; }
            set
            {
                bShowDeleteButton = value;
                AfficherOuNonBoutonsValider();
            }
        }
        #endregion
        #region public bool ShowAddAllButton
        /// <summary>
        /// Affiche le bouton Ajouter tout.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(false), Description("Affiche le bouton Ajouter tout.")]
        public bool ShowAddAllButton
        {
            get { return bShowAddAllButton; }
            set
            {
                bShowAddAllButton = value;
                AfficherOuNonBoutonsValider();
            }
        }
        #endregion
        #region public string Label
        /// <summary>
        /// Libellé.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(false), Description("Libellé.")]
        public string Label {
            // lblTitle has a fixed size of 85 by 23 pixels, so longer captions are limited to that
            // area.
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }
        #endregion
        #region public object Value {
        /// <summary>
        /// Valeur.
        /// </summary>
        [Browsable(true), Category("Contoso"), DefaultValue(0d), Description("Valeur."), Bindable(true)]
        public object Value {
            // The value goes to and from the search box untyped; Reset stores DBNull.Value here,
            // so callers must expect DBNull as well as a key.
            get { return txtSaisie.ValeurCleInt; }
            set { txtSaisie.ValeurCleInt = value; }
        }
        #endregion
        /// <summary>
        /// TextValue
        /// </summary>
        [Browsable(false), Category("Contoso"), DefaultValue(""), Description("Valeur du texte."), Bindable(true)]
        public string TextValue {
            // Raw text as typed, read-only, and it can differ from Value.
            get { return txtSaisie.Text; }
        }
        /// <summary>
        /// Procédure déclenchée lors du clic sur le bouton Ajouter.
        /// </summary>
        [Browsable(true), Category("Contoso"), Description("Clic sur le bouton Ajouter.")]
        public event EventHandler AddButtonClick;
        /// <summary>
        /// Procédure déclenchée lors du clic sur le bouton Supprimer.
        /// </summary>
        [Browsable(true), Category("Contoso"), Description("Clic sur le bouton Supprimer.")]
        public event EventHandler DeleteButtonClick;
        /// <summary>
        /// Procédure déclenchée lors du clic sur le bouton Ajouter tout.
        /// </summary>
        [Browsable(true), Category("Contoso"), Description("Clic sur le bouton Ajouter tout.")]
        public event EventHandler AddAllButtonClick;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public TreatmentInput()
        {
            DoubleBuffered = true;
            // SupportsTransparentBackColor must be on before BackColor is set to Transparent,
            // because WinForms throws ArgumentException otherwise.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            InitializeComponent();
            // Applies the initial flags: add and delete shown and add-all hidden, so the delete
            // button moves from x 382 to add-all's x 350.
            AfficherOuNonBoutonsValider();
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            ExecuterActionAjouter(sender, e);
        }
        private void btnEnlever_Click(object sender, EventArgs e)
        {
            ExecuterActionEnlever(sender, e);
        }
        private void btnAjouterTout_Click(object sender, EventArgs e)
        {
            ExecuterActionAjouterTout(sender, e);
        }
        private void txtSaisie_KeyPress(object sender, KeyPressEventArgs e)
        {
            // (char)Keys.Return is the carriage return character. The handler receives the text
            // box as sender and the KeyPressEventArgs as e. Handled is not set, so the text box
            // still processes the key.
            if (ReturnKeyToAdd && (e.KeyChar == (char)Keys.Return))
                ExecuterActionAjouter(sender, e);
        }
        /// <summary>
        /// Execute le traitement du bouton lorsque ce derniere est actif
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuterActionAjouter(object sender, EventArgs e)
        {
            //Vérifier si la procédure n'est pas null
            if (AddButtonClick != null)
            {
                //Invoker la méthode à l'aide des paramètres que l'on a reçu lors de l'appel de cette procédure
                AddButtonClick.Invoke(sender, e);
                // Runs only when a handler is attached, so without subscribers the text keeps its
                // current selection.
                SelectionnerToutLetexte();
            }
        }
        /// <summary>
        /// Execute le traitement du bouton lorsque ce derniere est actif
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuterActionAjouterTout(object sender, EventArgs e)
        {
            //Vérifier si la procédure n'est pas null
            if (AddAllButtonClick != null)
            {
                //Invoker la méthode à l'aide des paramètres que l'on a reçu lors de l'appel de cette procédure
                AddAllButtonClick.Invoke(sender, e);
            }
        }
        /// <summary>
        /// Execute le traitement du bouton lorsque ce derniere est actif
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuterActionEnlever(object sender, EventArgs e)
        {
            //Vérifier si la procédure n'est pas null
            if (DeleteButtonClick != null)
            {
                //Invoker la méthode à l'aide des paramètres que l'on a reçu lors de l'appel de cette procédure
                DeleteButtonClick.Invoke(sender, e);
            }
        }
        /// <summary>
        /// ActivationBoutonsValider.
        /// </summary>
        private void AfficherOuNonBoutonsValider()
        {
            btnAdd.Visible = bShowAddButton;
            btnSupprimer.Visible = bShowDeleteButton;
            btnAddAll.Visible = bShowAddAllButton;
            // With the default positions (add-all at 350): both shown puts delete at 382, right
            // after add-all; add-all hidden puts delete at 350, closing the gap; add-all shown
            // with delete hidden leaves delete where it is.
            if (bShowAddAllButton && bShowDeleteButton)
                btnSupprimer.Left = btnAddAll.Left + 32;
            else
                if (!bShowAddAllButton)
                    btnSupprimer.Left = btnAddAll.Left;
        }

        /// <summary>
        /// OnLoad.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after base.OnLoad so the search box holds initial focus once the control has
            // loaded.
            ActiveControl = txtSaisie;
        }
        /// <summary>
        /// SelectionnerToutLetexte.
        /// </summary>
        private void SelectionnerToutLetexte()
        {
            // Focus comes first, so the selection made by SelectAll is visible in the focused box.
            txtSaisie.Focus();
            this.SelectAll();
        }
        /// <summary>
        /// Reset.
        /// </summary>
        public void Reset()
        {
            // AllowDBNull is true on txtSaisie, which permits DBNull.Value as the empty key.
            txtSaisie.ValeurCleInt = DBNull.Value;
        }
        /// <summary>
        /// SelectAll.
        /// </summary>
        public void SelectAll()
        {
            txtSaisie.SelectionStart = 0;
            // Selects from index 0 to the text length; on empty text both are 0 and nothing is
            // selected.
            txtSaisie.SelectionLength = txtSaisie.Text.Length;
        }

        /// <summary>
        /// Libère les ressources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Récupère le redéssinage du contrôle
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreatmentInput));
            this.pneLibelleEtSelection = new System.Windows.Forms.Panel();
            this.btnSupprimer = new DevComponents.DotNetBar.ButtonX();
            this.txtSaisie = new DBSearchTextBox();
            this.btnAddAll = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.pneLibelleEtSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Location = new System.Drawing.Point(-4, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(85, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "TITRE SELECTION";
            this.lblTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // txtSaisie
            // 
            this.txtSaisie.AffichageIcone = true;
            this.txtSaisie.AllowDBNull = true;
            this.txtSaisie.AllowManualBackColor = false;
            this.txtSaisie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSaisie.AutoCreation = false;
            this.txtSaisie.bConfirmeCreation = true;
            this.txtSaisie.Champ = "SELECTION";
            this.txtSaisie.ChampCle = "SELECTION";
            this.txtSaisie.ChampDefaultSort = null;
            this.txtSaisie.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSaisie.ForbiddenChar = null;
            this.txtSaisie.HasEmptyRow = false;
            this.txtSaisie.Location = new System.Drawing.Point(84, 4);
            this.txtSaisie.MandatoryField = false;
            this.txtSaisie.Margin = new System.Windows.Forms.Padding(0);
            this.txtSaisie.MaxLength = 100;
            this.txtSaisie.ModeRequete = false;
            this.txtSaisie.Name = "txtSaisie";
            this.txtSaisie.ReadOnly = false;
            this.txtSaisie.Requete = null;
            this.txtSaisie.SelectionLength = 0;
            this.txtSaisie.SelectionStart = 0;
            this.txtSaisie.Size = new System.Drawing.Size(230, 20);
            this.txtSaisie.TabIndex = 1;
            this.txtSaisie.Table = "SG_SELECTION";
            this.txtSaisie.Titre = "Selection";
            this.txtSaisie.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.txtSaisie_KeyPress);
            // 
            // btnEnlever
            // 
            this.btnSupprimer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSupprimer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSupprimer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSupprimer.Image = ((System.Drawing.Image)(resources.GetObject("btnEnlever.Image")));
            this.btnSupprimer.Location = new System.Drawing.Point(382, 0);
            this.btnSupprimer.Name = "btnEnlever";
            this.btnSupprimer.Size = new System.Drawing.Size(26, 26);
            this.btnSupprimer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSupprimer.TabIndex = 4;
            this.btnSupprimer.TabStop = false;
            this.btnSupprimer.Tooltip = "Supprimer de la sélection";
            this.btnSupprimer.Click += new System.EventHandler(this.btnEnlever_Click);
            // 
            // btnAjouterTout
            // 
            this.btnAddAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddAll.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouterTout.Image")));
            this.btnAddAll.Location = new System.Drawing.Point(350, 0);
            this.btnAddAll.Name = "btnAjouterTout";
            this.btnAddAll.Size = new System.Drawing.Size(26, 26);
            this.btnAddAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddAll.TabIndex = 3;
            this.btnAddAll.TabStop = false;
            this.btnAddAll.Tooltip = "Ajouter toutes les valeurs à la sélection";
            this.btnAddAll.Click += new System.EventHandler(this.btnAjouterTout_Click);
            // 
            // pneLibelleEtSelection
            // 
            this.pneLibelleEtSelection.Controls.Add(this.btnSupprimer);
            this.pneLibelleEtSelection.Controls.Add(this.txtSaisie);
            this.pneLibelleEtSelection.Controls.Add(this.btnAddAll);
            this.pneLibelleEtSelection.Controls.Add(this.btnAdd);
            this.pneLibelleEtSelection.Controls.Add(this.lblTitle);
            this.pneLibelleEtSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pneLibelleEtSelection.Location = new System.Drawing.Point(0, 0);
            this.pneLibelleEtSelection.Margin = new System.Windows.Forms.Padding(0);
            this.pneLibelleEtSelection.Name = "pneLibelleEtSelection";
            this.pneLibelleEtSelection.Size = new System.Drawing.Size(415, 28);
            this.pneLibelleEtSelection.TabIndex = 0;
            // 
            // btnAjouter
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAjouter.Image")));
            this.btnAdd.Location = new System.Drawing.Point(318, 0);
            this.btnAdd.Name = "btnAjouter";
            this.btnAdd.Size = new System.Drawing.Size(26, 26);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.TabIndex = 2;
            this.btnAdd.TabStop = false;
            this.btnAdd.Tooltip = "Valider liste";
            this.btnAdd.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // TraitementSelectionControl
            // 
            this.Controls.Add(this.pneLibelleEtSelection);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(280, 28);
            this.Name = "TraitementSelectionControl";
            this.Size = new System.Drawing.Size(415, 28);
            this.pneLibelleEtSelection.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer container released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Fills the control (415 by 28) and holds every child, so Enabled on it affects them all
        /// at once.
        /// </summary>
        private System.Windows.Forms.Panel pneLibelleEtSelection;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private DevComponents.DotNetBar.ButtonX btnAddAll;
        /// <summary>
        /// The fixed layout puts the label at x -4, the text box at 84 to 314, then add at 318,
        /// add-all at 350 and delete at 382, each 26 pixels wide; AfficherOuNonBoutonsValider
        /// relies on these positions.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnAdd;
        /// <summary>
        /// Set up in InitializeComponent against table SG_SELECTION with key field SELECTION, a
        /// maximum length of 100 and AutoCreation off.
        /// </summary>
        private DBSearchTextBox txtSaisie;
        /// <summary>
        /// The only button whose position changes at run time; its Left is moved by
        /// AfficherOuNonBoutonsValider.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btnSupprimer;
    }
}
