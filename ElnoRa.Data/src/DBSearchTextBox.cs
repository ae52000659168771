/*
 * Wraps a single text box (textBoxX1) in a WinForms user control that resolves the text typed into
 * it to a key from a database table or query, and exposes that key through ValeurCleInt for data
 * binding. Keys, double-click and the two embedded buttons lead to one of three paths: DisplayList
 * opens a selection dialog, buttonx1_Click opens a creation form, and SendTab or WantClose run
 * textBoxX1_Validating, which calls bModifValeurCle to look the text up in the database. All these
 * paths share the lookup state: sValeurCle holds the current key, and sValeurCleSaved with
 * sValeurTextSaved hold the last resolved pair, which bModified compares to decide whether a new
 * lookup is needed. _bIsSelfUpdating marks text written by code, so that TextChanged does not
 * discard the key. The table names "PROFILE" and "ED_VALUES" switch on dedicated profile handling
 * and a product selection dialog.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using ValvoNia.UI;
using NormeLin;
using ValvoNia.Base;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Profile;
using ValvoNia.Base.Enums;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;

namespace ElnoRa.Data
{
    [DefaultBindingProperty("ValeurCleInt")]
    public partial class DBSearchTextBox : SpUserControl, INotifyPropertyChanged
    {
        #region Private

        #region Fields
        /// <summary>
        /// Translation context number passed to FrmDBSearchTextBox; the TradContext setter rejects
        /// negative values with ArgumentOutOfRangeException.
        /// </summary>
        private int iTradContext = 0;
        /// <summary>
        /// bModeRequete selects the query branch of bModifValeurCle and is passed to the selection
        /// dialog; bAffichageIcone feeds SetButtonAccess; bAutomaticSort is only passed to the
        /// dialog.
        /// </summary>
        private bool bModeRequete = false, bAffichageIcone = true, bAutomaticSort = true;
        /// <summary>
        /// Table, query text, displayed field, key field, default sort field and dialog title. The
        /// names are concatenated straight into SQL text. sTable is trimmed and compared to
        /// "PROFILE" and "ED_VALUES" without a null check, so it must be set before any key press,
        /// validation or list display reaches those comparisons.
        /// </summary>
        private string sTable, sRequete, sChamp, sChampCle, sSpTableChampDefaultSort, sTitre;
        /// <summary>
        /// Current key as a string. Null means no key is resolved. bModifValeurCle turns it into an
        /// empty string when the text is blank.
        /// </summary>
        private string sValeurCle;
        /// <summary>
        /// Last text handled by textBoxX1_TextChanged; it filters out TextChanged notifications
        /// that do not really change the text.
        /// </summary>
        private string sValeurtextInitiale;
        /// <summary>
        /// type is the creation user-control type and is reset to null by InitUserControlType when
        /// creation is not allowed. _param goes to the creation form and the dialog. command is an
        /// optional caller command whose CommandText is rewritten during a lookup and restored
        /// afterwards. sProfileTrouve is the profile name reported by Profile_Factory and is reset
        /// at the start of each bModifValeurCle call.
        /// </summary>
        private Type type; private object[] _param; bool bAutoCreation = false; DbCommand command; string sProfileTrouve;
        /// <summary>
        /// Set when the user declines the creation confirmation, so the next SendTab moves focus
        /// without validating again; SendTab and OnKeySelected clear it.
        /// </summary>
        private bool SelectionProfileAutoEffectuee = false;
        private TabTextBox textBoxX1;
        /// <summary>
        /// Function that governs creation. It is looked up from CurrentUser when a type is assigned
        /// and none was set; its bCreation decides whether the creation button is shown.
        /// </summary>
        private Function functionUserControl;
        /// <summary>
        /// _bIsSelfUpdating is true while SetTextBoxText writes the text. _bConfirmeCreation asks
        /// the user before accepting an auto-creation. bIgnoreLostFocus is set after a successful
        /// validation so later validations are skipped until a key press or a selection resets it.
        /// </summary>
        private bool _bIsSelfUpdating, _bConfirmeCreation = true, bIgnoreLostFocus = false;
        /// <summary>
        /// True only while buttonx1_Click runs, so that bModifValeurCle checks profile names even
        /// when auto-creation is off.
        /// </summary>
        private bool _bCallUserControlTypeActif;
        /// <summary>
        /// Set when validation accepts creating a new record and exposed as bCreation. It makes
        /// bModifValeurCle succeed without a key and makes OnKeySelected send only the text. Only a
        /// blank Text assignment clears it.
        /// </summary>
        private bool bBCsaved = false;
        /// <summary>
        /// Outcome of the profile name checks. bModifValeurCle resets it to true on each call;
        /// while false, neither validation nor buttonx1_Click offers creation.
        /// </summary>
        private bool bNomValide = true;
        /// <summary>
        /// Text and key of the last resolved pair; bModified compares the current values against
        /// them.
        /// </summary>
        private string sValeurTextSaved = "", sValeurCleSaved = "";
        /// <summary>
        /// Help tooltip that AfficheInfo shows below the control; the constructor attaches it to
        /// textBoxX1 while it is still disabled.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
        private DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo1 = new DevComponents.DotNetBar.SuperTooltipInfo();
        /// <summary>
        /// When false, the ValeurCleInt getter returns -1 instead of null if no key is set.
        /// </summary>
        private bool _AllowDBNull = true;
        /// <summary>
        /// Only passed to FrmDBSearchTextBox.
        /// </summary>
        private bool _HasEmptyRow;
        /// <summary>
        /// Only passed to FrmDBSearchTextBox through its OverrideSpTable property.
        /// </summary>
        private bool bOverrideSpTable;
        /// <summary>
        /// When false, a '?' in a PROFILE/LIB text asks for profile-auto information instead of
        /// running a normal lookup.
        /// </summary>
        private bool bSelectProfileAuto;
        /// <summary>
        /// When true, lookups wrap the source query as a subquery through GetCommandFromSource.
        /// </summary>
        private bool bGetValRequete;
        /// <summary>
        /// Lock key and lock field passed to the creation form and the selection dialog.
        /// </summary>
        private ValvoNia.Base.Element _Cle1;
        private object _Field1;
        /// <summary>
        /// Loaded on first use in ManageProfileAuto and kept for later calls.
        /// </summary>
        private ProfileTypeCollection ProfileTypeCollection = null;
        #endregion  // fields

        /// <summary>
        /// Tells whether the current text or key differs from the last resolved pair. "ED_VALUES"
        /// never counts as modified, so SendTab and bModifValeurCle skip lookups for it. A null key
        /// on either side counts as modified. Otherwise trimmed keys are compared first, then the
        /// trimmed current text against the saved text. Example: key "12" with saved "12" and text
        /// "ABC" with saved "ABC" gives false.
        /// </summary>
        private bool bModified
        {
            get
            {
                if (sTable == "ED_VALUES") return false;
                if (sValeurCle == null || sValeurCleSaved == null) return true;
                if (sValeurCle.Trim() != sValeurCleSaved.Trim()) return true;

                return textBoxX1.Text.Trim() != sValeurTextSaved;
            }
        }
        #endregion Private

        #region Public
        #region Properties

        #region TradContext
        /// <summary>
        /// Indique le numéro de contexte pour la traduction.
        /// </summary>
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Numéro de contexte pour la traduction.")]
        [DefaultValue(0)]
        public int TradContext { get { return iTradContext; } set { if (value < 0) throw new ArgumentOutOfRangeException(); iTradContext = value; } }
        #endregion TradContext 

        #region Size
        /// <summary>
        /// The setter drops any value, so the base minimum stays in force; the height is governed
        /// by SetBoundsCore instead.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { }
        }
        /// <summary>
        /// Same as MinimumSize: assignments are ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { }
        }
        #endregion

        /// <summary>
        /// Function used by the creation form and the dialog; assigning it directly stops
        /// InitUserControlType from looking one up.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Function FunctionUserControl { get => functionUserControl; set => functionUserControl = value; }

        #region ValeurCleInt
        /// <summary>
        /// Obtient la valeur entière contenue dans chaîne de la propriété ValeurCle de la DBSearchTextBox.
        /// </summary>
        [Bindable(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ValeurCleInt
        {
            // Returns the key string itself, not converted to a number, when it is non-empty.
            // Otherwise it returns null when AllowDBNull is true and -1 when it is false. Example:
            // with no key and AllowDBNull false, a bound source receives -1.
            get
            {
                if (!string.IsNullOrEmpty(sValeurCle)) 
                    return sValeurCle;
                if (AllowDBNull)
                    return null;
                return -1;
            }
            // A non-null value that differs from the current key is stored and its display text is
            // fetched through GetValueBestChoice. The pair is then recorded as saved, so bModified
            // is false afterwards; this path raises no PropertyChanged. A null or DBNull value
            // clears both the key and the text, and notifies only if a key was present.
            set
            {
                if (value != null && value != DBNull.Value)
                {
                    if (sValeurCle != value.ToString())
                    {
                        sValeurCle = value.ToString();

                        SetTextBoxText(GetValueBestChoice());
                        sValeurTextSaved = textBoxX1.Text;
                        sValeurCleSaved = sValeurCle;
                    }
                    return;
                }
                // Local flag that shadows the bModified property inside this setter.
                bool bModified = false;
                if (sValeurCle != null) bModified = true;
                sValeurCle  = null;
                SetTextBoxText("");
                sValeurTextSaved = "";
                if (bModified)
                    OnPropertyChanged("ValeurCleInt");
            }
        }
        #endregion ValeurCleInt

        #region Type
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type UserControlCreationType
        {
            get { return type; }
            // Assigning a non-null type runs InitUserControlType, which may set type back to null.
            // Any exception thrown there also leaves type null.
            set
            {
                try
                {
                    type = value;
                    if (type!=null)
                    {
                        InitUserControlType();
                    }
                }
                catch
                {
                    type = null;
                }
            }
        }
        #endregion Type

        /// <summary>
        /// When set, the creation form locks its first key to this element's Name and ID and
        /// receives the typed text as its second key.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ValvoNia.Base.Element UserControlLockKey1
        {
            get
            {
                return _Cle1;
            }

            set
            {
                _Cle1 = value;
            }
        }
        /// <summary>
        /// Passed as LockField1 to the creation form and as UserControlLockField1 to the dialog.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object UserControlLockField1 { get => _Field1; set => _Field1 = value; }

        #region Command
        /// <summary>
        /// Optional command used in place of sRequete. Its CommandText and CHAMP parameter are
        /// changed during a lookup, and the text is restored in the finally blocks.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DbCommand Command { get { return command; } set { command = value; } }
        #endregion Command

        #region bCreation
        /// <summary>
        /// Exposes bBCsaved: true once validation has accepted creating the typed value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool bCreation { get { return bBCsaved; } }
        #endregion bCreation

        #region ValeurCle
        /// <summary>
        /// Obtient la valeur sous forme de chaîne contenue dans la propriété ValeurCle de la DBSearchTextBox.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ValeurCle { get { return sValeurCle; } }
        #endregion ValeurCle
        #region BackColor
        /// <summary>
        /// BackColor, ForeColor, CausesValidation, SelectionStart, SelectionLength and MaxLength
        /// all read and write textBoxX1 directly, so they only work after InitializeComponent has
        /// created it.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Couleur du fond de la TextBox.")]
        public override Color BackColor { get { return textBoxX1.BackColor; } set { textBoxX1.BackColor = value; } }
        #endregion BackColor

        #region ForeColor
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Couleur de texte de la TextBox.")]
        public override Color ForeColor { get { return textBoxX1.ForeColor; } set { textBoxX1.ForeColor = value; } }
        #endregion ForeColor

        #region CausesValidation
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Propriété permettant de définir si le Validating doit être effectué sur la textbox.")]
        public bool CausesValidation { get { return textBoxX1.CausesValidation; } set { textBoxX1.CausesValidation = value; } }
        #endregion CausesValidation

        #region SelectionStart
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Propriété permettant de savoir la position du curseur dans la zone de saisie")]
        public int SelectionStart { get { return textBoxX1.SelectionStart; } set { textBoxX1.SelectionStart = value; } }
        #endregion SelectionStart 
        #region SelectionLength
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Propriété permettant de savoir ou positionner la longueur de text sélectionné dans la zone de saisie")]
        public int SelectionLength { get { return textBoxX1.SelectionLength; } set { textBoxX1.SelectionLength = value; } }
        #endregion SelectionLength 

        /// <summary>
        /// Détermine le nombre de caractère max de la TextBox.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Détermine le nombre de caractère max de la TextBox")]
        public int MaxLength { get { return textBoxX1.MaxLength; } set { textBoxX1.MaxLength = value; } }

        /// <summary>
        /// Détermine le mode d'utilisation de la DBSearchTextBox : tables ou requêtes.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Mode utilisé : Requete ou Table")]
        public bool ModeRequete { get { return bModeRequete; } set { bModeRequete = value; } }

        /// <summary>
        /// Booléen spécifiant si la valeur de retour doit venir de la requête.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Détermine si la récupération de la valeur passe par la requête")]
        public bool GetValRequete { get { return bGetValRequete; } set { bGetValRequete = value; } }

        /// <summary>
        /// Chaîne contenant le nom de la table.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Nom de la Table")]
        public string Table { get { return sTable; } set { sTable = value; } }

        /// <summary>
        /// Chaîne contenant le nom du champ de la clé de la table.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Champ Cle de la table")]
        public string ChampCle { get { return sChampCle; } set { sChampCle = value; } }

        /// <summary>
        /// Chaîne contenant le nom du champ de la table qui est affiché dans la TextBox.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Champ de la table qui est affiché dans la combo")]
        public string Champ { get { return sChamp; } set { sChamp = value; } }

        /// <summary>
        /// Chaîne contenant le nom du champ de la table qui est utilise pour le tri par défaut.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Champ de la table qui est utilisé pour le tri par défaut")]
        public string ChampDefaultSort { get { return sSpTableChampDefaultSort; } set { sSpTableChampDefaultSort = value; } }

        /// <summary>
        /// Booléen indiquant si on tri automatiquement les valeurs.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Détermine si le tri automatique est activé")]
        public bool AutomaticSort { get { return bAutomaticSort; } set { bAutomaticSort = value; } }

        /// <summary>
        /// Chaîne contenant le titre de la DBSearchTextBox.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Titre de la fenêtre")]
        public string Titre { get { return sTitre; } set { sTitre = value; } }

        /// <summary>
        /// Requête qui se charge de récupérer les valeurs de la DBSearchTextBox. 
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Requete utilise")]
        public string Requete { get { return sRequete; } set { sRequete = value; } }

        /// <summary>
        /// Création dans le cas
        /// où l'enregistrement n'existe pas.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Creation si Inexistant")]
        public bool AutoCreation
        {
            // AutoCreation only stores the flag. bModifValeurCle, textBoxX1_Validating and the
            // PROFILE key handling read it when they run.
            get { return bAutoCreation; }
            set
            {
                if (bAutoCreation != value)
                {
                    bAutoCreation = value;
                }
            }
        }

        /// <summary>
        /// Changing AffichageIcone re-runs SetButtonAccess, so both embedded buttons are hidden
        /// when it is false.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Creation si Inexistant")]
        public bool AffichageIcone
        {
            get { return bAffichageIcone; }
            set
            {
                if (bAffichageIcone != value)
                {
                    bAffichageIcone = value;
                    SetButtonAccess();
                }
            }
        }

        /// <summary>
        /// Détermine si on lecture seul.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Obtient ou définit si l'élément est en lecture seul")]
        public bool ReadOnly
        {
            get { return textBoxX1.ReadOnly; }
            set
            {
                // Acts only on a real change: it updates button visibility and raises
                // ReadOnlyChanged once.
                if (textBoxX1.ReadOnly != value)
                {
                    textBoxX1.ReadOnly = value;
                    SetButtonAccess();
                    OnReadOnlyChanged();
                }
            }
        }
        /// <summary>
        /// Permet d'activer ou désactiver le contrôle.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Permet d'activer ou désactiver le contrôle.")]
        public bool Enabled
        {
            get { return textBoxX1.Enabled; }
            set
            {
                // TabStop follows Enabled, so a disabled control is left out of the tab order;
                // Invalidate repaints the inner box in its new state.
                TabStop = value;
                textBoxX1.Enabled = value;
                textBoxX1.Invalidate();
            }
        }
        /// <summary>
        /// Chaîne valeur de la TextBox.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Définition de la propriété Text de la DBSearchTextBox avec la valeur de la textBox du User Control.")]
        public override string Text
        {
            // Reads the inner box directly rather than base.Text.
            get { return textBoxX1.Text; }
            set
            {
                // Writing through SetTextBoxText keeps textBoxX1_TextChanged from clearing the
                // key. Blank or whitespace text then clears the key, the creation flag and the
                // saved text, and raises PropertyChanged only if a key was present. Non-blank text
                // leaves the current key unchanged.
                SetTextBoxText(value);

                if (value != null)
                {
                    if (value.Trim() == "")
                    {
                        bool bClePresente = sValeurCle != null;
                        sValeurCle = null;
                        bBCsaved = false;
                        sValeurTextSaved = "";
                        if (bClePresente)
                        {
                            OnPropertyChanged("ValeurCleInt");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indique si un formulaire demande une confirmation de création.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(false)]
        [Description("Indique si un formulaire demande une confirmation de création.")]
        public bool bConfirmeCreation { get { return _bConfirmeCreation; } set { _bConfirmeCreation = value; } }

        /// <summary>
        /// Read by the ValeurCleInt getter to choose between null and -1.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Indique si la valeur null est autorisé dans la propriété ValeurCleint.")]
        public bool AllowDBNull { get { return _AllowDBNull; } set { _AllowDBNull = value; } }

        /// <summary>
        /// Passed to FrmDBSearchTextBox, which uses it when building its list.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("booléen spécifiant si on doit ajouter une ligne (VIDE) pour permettre le vidage du champ depuis la DBSTD.")]
        public bool HasEmptyRow { get { return _HasEmptyRow; } set { _HasEmptyRow = value; } }

        /// <summary>Another version's name of AllowDBNull (an empty value is stored as DBNull).</summary>
        [Browsable(false)]
        public bool AllowEmptyValue { get { return AllowDBNull; } set { AllowDBNull = value; } }

        /// <summary>
        /// Liste de caractère interdit.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Liste des caractères interdit.")]
        public char[] ForbiddenChar { get { return textBoxX1.ForbiddenChar; } set { textBoxX1.ForbiddenChar = value; } }

        /// <summary>
        /// Permet d'activer ou désactiver le mode "Champs obligatoire".
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Indique si le mode \"Champs obligatoire\" est activé.")]
        public bool MandatoryField { get { return textBoxX1.MandatoryField; } set { textBoxX1.MandatoryField = value; } }
        /// <summary>
        /// Détermine le style des bords de la TextBox.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Style du bord de la TextBox.")]
        public ElementStyle Border
        {
            // The property has only a getter; callers change the returned style object in place,
            // as InitializeComponent does with Border.Class.
            get { return textBoxX1.Border; }

        }
        /// <summary>
        /// Permet de changer manuellement la couleur de fond.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description(" Permet d'activer le changement manuel de la couleur de fond.")]
        public bool AllowManualBackColor
        {
            get { return textBoxX1.AllowManualBackColor; }
            set { textBoxX1.AllowManualBackColor = value; }
        }
        /// <summary>
        /// Only copied onto FrmDBSearchTextBox before the dialog opens.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Force le nom de la table avec celui du SpTable passé en parametres : utile pour une VIEW")]
        public bool OverrideSpTable
        {
            get { return bOverrideSpTable; }
            set { bOverrideSpTable = value; }
        }

        /// <summary>
        /// Read by DBSearchTextBox_KeyPress, bModifValeurCle and DisplayList for the PROFILE/LIB
        /// special cases.
        /// </summary>
        public bool SelectProfileAuto
        {
            get { return bSelectProfileAuto; }
            set { bSelectProfileAuto = value; }
        }


        /// <summary>
        /// The font lives on the inner box, which sets the control's height through SetBoundsCore.
        /// </summary>
        public override Font Font { get => textBoxX1.Font; set => textBoxX1.Font = value; }
        #endregion

        #region Events
        public delegate void KeySelectedEventHandler(object sender, KeySelectedEventArgs e);
        public delegate void ReadOnlyChangedEventHandler(object sender, EventArgs e);
        public delegate void UserControlBeforeOpenEventHandler(object sender, UserControlBeforeOpenEventArgs e);
        public delegate void FrmProductSelectEventHandler(object sender, FrmProductSelectBeforeOpenEventArgs e);

        #region KeyPress
        /// <summary>
        /// Re-raised by OnKeyPress for every key that DBSearchTextBox_KeyPress does not consume;
        /// the sender is the inner text box.
        /// </summary>
        public event KeyPressEventHandler KeyPress;
        #endregion KeyPress

        #region Validated
        /// <summary>
        /// Hides the base Validated event. It is raised from the inner box's Validated with the
        /// inner box as sender.
        /// </summary>
        public new event EventHandler Validated;
        #endregion Validated

        #region KeySelected
        /// <summary>
        /// Permet de capturer l'événement KeySelected.
        /// </summary>
        public event KeySelectedEventHandler KeySelected;
        #endregion KeySelected

        #region ReadOnlyChanged
        /// <summary>
        /// Raised only when the ReadOnly value really changes.
        /// </summary>
        public event ReadOnlyChangedEventHandler ReadOnlyChanged;
        #endregion ReadOnlyChanged

        #region PropertyChanged
        /// <summary>
        /// Raised with "ValeurCleInt" when the key changes through user action or validation, so
        /// bindings on the DefaultBindingProperty refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion PropertyChanged

        #region UserControlTypeBeforeOpen
        /// <summary>
        /// Permet de capturer l'événement UserControlTypeBeforeOpen.
        /// </summary>
        public event UserControlBeforeOpenEventHandler UserControlTypeBeforeOpen;
        #endregion UserControlTypeBeforeOpen

        #region FrmSelectionBeforeOpen
        /// <summary>
        /// Raised after the selection dialog is configured and just before it is shown; the handler
        /// receives no reference to the dialog.
        /// </summary>
        public event EventHandler FrmSelectionBeforeOpen;
        #endregion FrmSelectionBeforeOpen

        #region FrmProductSelectBeforeOpen
        /// <summary>
        /// Permet de Capturer l'événement FrmProductSelectBeforeOpen.
        /// </summary>
        public event FrmProductSelectEventHandler FrmProductSelectBeforeOpen;
        #endregion FrmProductSelectBeforeOpen

        #region CreateNewData
        /// <summary>
        /// Permet de capturer l'événement CreateNewData.
        /// </summary>
        public event CancelEventHandler CreateNewData;
        #endregion CreateNewData

        #region ProfileAutoCreate
        /// <summary>
        /// Raised when Profile_Factory reports ProfileAutoState.Aborted during bModifValeurCle.
        /// </summary>
        public event EventHandler ProfileAutoCreate;
        #endregion ProfileAutoCreate

        #region ManagedFormLoaded
        /// <summary>
        /// Relayed from the creation form through SP_UserControlForm_ManagedFormLoaded, with this
        /// control as sender.
        /// </summary>
        public event ManagedFormEventHandler ManagedFormLoaded;
        #endregion ManagedFormLoaded
        #endregion Events
        #endregion Public

        #region Construction & destruction

        #region  DbSearchTextBox()
        /// <summary>
        /// Constructeur de la classe DBSearchTextBox.
        /// </summary>
        public DBSearchTextBox()
        {
            this.InitializeComponent();

                // Event handlers are wired only outside design time, so clicks and keys in the
                // designer open no dialogs and run no database lookups.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    textBoxX1.ButtonCustomClick += new EventHandler(textBoxXButtonX_Click);
                    this.textBoxX1.ButtonCustom2Click += new System.EventHandler(this.textBoxX1_ButtonCustom2Click);
                    textBoxX1.KeyDown += new KeyEventHandler(DBSearchTextBox_KeyDown);
                    this.textBoxX1.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxX1_Validating);
                    this.textBoxX1.Validated += new System.EventHandler(this.textBoxX1_Validated);
                    textBoxX1.DoubleClick += new EventHandler(DBSearchTextBox_DoubleClick);
                    this.textBoxX1.Leave += new System.EventHandler(this.textBoxX1_Leave);
                    textBoxX1.KeyPress += new KeyPressEventHandler(DBSearchTextBox_KeyPress);
                    textBoxX1.TextChanged += new EventHandler(textBoxX1_TextChanged);
                    superTooltip1.SetSuperTooltip(textBoxX1, superTooltipInfo1);
                    // The tooltip stays disabled until AfficheInfo gets a non-empty message.
                    superTooltip1.Enabled = false;
                    textBoxX1.GotFocus += new EventHandler(textBoxX1_GotFocus);
                    // Focus changes of the inner box are re-raised as focus events of this
                    // control.
                    this.textBoxX1.LostFocus += new System.EventHandler(this.textBoxX1_LostFocus);
                }
                // Captures the starting text so the first TextChanged compare has a reference
                // value.
                sValeurtextInitiale = textBoxX1.Text;

            // functionUserControl is still null here, so the creation button starts hidden until a
            // creation type or function is set.
            SetButtonAccess();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The inner box takes the control's size; the SizeChanged handler then makes the
            // control's height follow the inner box.
            textBoxX1.Size = Size;
            textBoxX1.SizeChanged += new EventHandler(DBSearchTextBox_SizeChanged);
        }

        private void textBoxX1_LostFocus(object sender, EventArgs e)
        {
            // Forwards the inner box's LostFocus as this control's LostFocus, through the base
            // helper.
            base.InvokeLostFocus(this, e);
        }

        private void textBoxX1_GotFocus(object sender, EventArgs e)
        {
            base.InvokeGotFocus(this, e);
        }

        /// <summary>
        /// The second embedded button behaves like a double-click, which opens the list only when
        /// the inner box is editable and focused.
        /// </summary>
        private void textBoxX1_ButtonCustom2Click(object sender, EventArgs e)
        {
            DBSearchTextBox_DoubleClick(textBoxX1, new EventArgs());
        }

        /// <summary>
        /// The first embedded button opens the creation form.
        /// </summary>
        private void textBoxXButtonX_Click(object sender, EventArgs e)
        {
            buttonx1_Click();
        }
        #endregion DbSearchTextBox()

        #region DBSearchTextBox_DoubleClick
        /// <summary>
        /// Opens the list with no filter, but only outside design mode, when editable and while the
        /// inner box has focus.
        /// </summary>
        private void DBSearchTextBox_DoubleClick(object sender, EventArgs e)
        {
            if (DesignMode == false)
            {
                if (textBoxX1.ReadOnly == false)
                {
                    if (textBoxX1.Focused)
                    {
                        DisplayList(String.Empty);
                    }
                }
            }
        }
        #endregion DBSearchTextBox_DoubleClick


        #region KeyPress
        private void DBSearchTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (DesignMode == false)
            {
                // Any key press re-arms validation after an earlier successful one.
                bIgnoreLostFocus = false;
                switch (e.KeyChar)
                {
                    // Tab is consumed and handled by SendTab, which validates before moving focus.
                    case '\t':
                        e.Handled = true;
                        SendTab();
                        return;
                    // For a PROFILE/LIB control without auto-creation or auto-selection, the '?'
                    // is consumed and shows profile-auto help for the current text, so it never
                    // enters the box. In every other case it is typed normally.
                    case '?':
                        if (sTable.Trim() == "PROFILE")
                        {
                            if (sChamp == "LIB")
                            {
                                if (bAutoCreation == false)
                                {
                                    if (bSelectProfileAuto == false)
                                    {
                                        this.ManageProfileAuto();
                                        e.Handled = true;
                                        return;
                                    }
                                }
                            }
                        }
                        break;
                    // '!' opens the list filtered by the current text and is consumed; on a blank
                    // text it falls through and is typed.
                    case '!':
                        if (textBoxX1.Text.Trim() != "")
                        {
                            DisplayList(textBoxX1.Text);
                            e.Handled = true;
                            return;
                        }
                        break;

                    default:
                        break;
                }

                // Keys that were not consumed reach this control's KeyPress subscribers.
                OnKeyPress(sender, e);
            }
        }
        #endregion KeyPress

        #region Validating
        /// <summary>
        /// Runs the lookup when the inner box validates or when WantClose calls it. It is skipped
        /// while bIgnoreLostFocus is set.
        /// </summary>
        private void textBoxX1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DesignMode == false)
            {
                if (bIgnoreLostFocus == false)
                {
                    // When no key was found, creation is offered only if auto-creation is on, no
                    // profile was found and the name is valid. In query mode, CreateNewData
                    // subscribers can cancel first. The confirmation, if required, sets bBCsaved
                    // on Yes and cancels on No.
                    if (bModifValeurCle() == false)
                    {
                        if (bAutoCreation && sProfileTrouve == null && bNomValide)
                        {
                            if (bModeRequete)
                                OnCreateNewData(e);
                            if (e.Cancel == false)
                            {
                                if (bConfirmeCreation)
                                {
                                    if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Voulez-vous confirmer la création ?"), "", SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        bBCsaved = true;
                                    }
                                    else
                                    {
                                        // A declined creation leaves a flag so that the following
                                        // SendTab moves on without asking again.
                                        SelectionProfileAutoEffectuee = true;
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    bBCsaved = true;
                                }
                            }
                        }
                        else
                        {
                            // Text that does not resolve and cannot be created cancels validation,
                            // which keeps focus in the box and tells WantClose callers not to
                            // proceed.
                            e.Cancel = true;
                        }
                    }

                    if (e.Cancel == false)
                    {
                        // A successful validation is not repeated until a key press or selection
                        // clears this flag; subscribers are then told through KeySelected.
                        bIgnoreLostFocus = true;
                        this.OnKeySelected();
                    }
                }
            }
        }

        private void textBoxX1_Validated(object sender, EventArgs e)
        {
            // Passes the inner box's Validated on to this control's subscribers, except in design
            // mode.
            if (DesignMode == false)
                OnValidated(sender, e);
        }
        #endregion Validating

        #region TextChanged
        /// <summary>
        /// Handles only real changes. It mirrors the text to base.Text and raises this control's
        /// TextChanged. When the change comes from typing rather than SetTextBoxText, it discards
        /// the key and notifies bindings. Example: key "12" shown as "ABC"; typing "ABD" sets the
        /// key to null, so ValeurCleInt reads null or -1 until validation resolves it again.
        /// </summary>
        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
            if (DesignMode == false)
            {
                if (sValeurtextInitiale != textBoxX1.Text)
                {
                    sValeurtextInitiale = textBoxX1.Text;

                    // Writing base.Text skips the overridden Text setter and its key-clearing
                    // logic.
                    base.Text = textBoxX1.Text;
                    this.OnTextChanged(new EventArgs());
                    if (_bIsSelfUpdating == false)
                    {
                        sValeurCle = null;
                        OnPropertyChanged("ValeurCleInt");
                    }
                }
            }

        }
        #endregion TextChanged

        private void DBSearchTextBox_SizeChanged(object sender, EventArgs e)
        {
            // When the inner box height changes, for example through Font, the control adopts that
            // height. The flag stops this from running while SetBoundsCore resizes the inner box
            // itself.
            if (_bResizeTextBoxInsideAllowed)
                SetBoundsCore(Location.X, Location.Y, Size.Width, textBoxX1.Size.Height, BoundsSpecified.Height);
        }
        private void textBoxX1_Leave(object sender, EventArgs e)
        {
            if (DesignMode == false)
            {
                // Leaving the box hides any help tooltip.
                AfficheInfo(string.Empty);
            }
        }
        private void DBSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (DesignMode == false)
            {
                // KeyData includes modifier keys, so only the bare keys match: Insert opens the
                // creation form, Return acts like Tab, and F3 acts like a double-click, which
                // still requires the inner box to have focus.
                Keys key = e.KeyData;

                switch (key)
                {
                    case Keys.Insert:
                        buttonx1_Click();
                        break;
                    case Keys.Return:
                        SendTab();
                        break;
                    case Keys.F3:
                        DBSearchTextBox_DoubleClick(this, new EventArgs());
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion Construction & destruction

        #region Fonctions
        /// <summary>
        /// Does nothing unless a creation type survived InitUserControlType. When a KeyEventArgs is
        /// given, its key press is suppressed.
        /// </summary>
        private void buttonx1_Click(KeyEventArgs d = null)
        {
            if (UserControlCreationType != null)
            {
                // Lets bModifValeurCle check profile names during this call; the finally block
                // clears the flag even if the form throws.
                _bCallUserControlTypeActif = true;
                try
                {
                    if (d != null) d.SuppressKeyPress = true;
                    // With the key cleared, bModified is true and bModifValeurCle searches by the
                    // displayed field and text rather than by key.
                    sValeurCle = null;
                    // The creation form opens only when the text matches no existing key, and for
                    // PROFILE only when the name is valid; otherwise focus moves to the next
                    // control.
                    if (bModifValeurCle() == false && bNomValide)
                    {
                        using (SP_UserControlForm frm = new SP_UserControlForm())
                        {
                            // Parameters stored by SetUserControlCreationParameter.
                            frm.Parameter = _param;
                            frm.UserControlType = UserControlCreationType;
                            if (UserControlLockKey1 != null)
                            {
                                frm.LockCle0 = true;
                                frm.sValeurCle0 = UserControlLockKey1.Name;
                                frm.iValeurCle0 = UserControlLockKey1.ID;
                                frm.sValeurCle1 = textBoxX1.Text;
                            }
                            else
                            {
                                frm.sValeurCle0 = textBoxX1.Text;
                            }
                            frm.LockField1 = UserControlLockField1;
                            frm.Function = functionUserControl;
                            // Subscribers can adjust the form before it is shown; the event args
                            // carry the form and the current text.
                            OnUserControlTypeBeforeOpen(new UserControlBeforeOpenEventArgs(frm, this.Text));
                            frm.ManagedFormLoaded += new ManagedFormEventHandler(SP_UserControlForm_ManagedFormLoaded);
                            // A null result leaves the key null and the text as typed.
                            FormRetour ret = frm.ShowModal();
                            if (ret != null)
                            {
                                // The returned key and text are applied, and WantClose validates
                                // them. The key now differs from the saved one, so the lookup
                                // searches by key field.
                                sValeurCle  = ret.ValCle;
                                SetTextBoxText(ret.ValText);
                                WantClose(textBoxX1);
                            }
                            // Unsubscribed before the using block disposes the form.
                            frm.ManagedFormLoaded -= SP_UserControlForm_ManagedFormLoaded;
                            return;
                        }
                    }

                    // Reached when the text is blank, already resolves to a key, or fails the
                    // profile name check; focus then moves to the next control.
                    if (ParentForm != null)
                        ParentForm.SelectNextControl(this, true, true, true, true);
                }
                finally
                {
                    _bCallUserControlTypeActif = false;
                }
            }
        }
        /// <summary>
        /// Looks up the Function for the assigned type from CurrentUser unless one was set
        /// explicitly. If no Function is found, or the Function does not allow creation, type is
        /// reset to null, so buttonx1_Click does nothing. The creation button visibility is then
        /// refreshed.
        /// </summary>
        private void InitUserControlType()
        {
            if (functionUserControl == null)
            {
                functionUserControl = CurrentUser.GetFunctionByType(type);
            }

            if (functionUserControl != null)
            {
                if (functionUserControl.bCreation == false)
                {
                    type = null;
                }
            }
            else
            {
                type = null;
            }
            SetButtonAccess();
        }
        /// <summary>
        /// An empty message disables and hides the tooltip. Otherwise the translated "Aide" header,
        /// the body and an optional footer image are shown. The tooltip is placed 5 pixels below
        /// the control's bottom-left corner in screen coordinates, and only when the control sits
        /// on a form. Example: control at screen (100,200), 20 pixels high, gives a tooltip at
        /// (100,225).
        /// </summary>
        private void AfficheInfo(string sMsg, Image image = null)
        {
            superTooltipInfo1.HeaderText = ValvoNia.Base.Traduction.TradWord("Aide");
            superTooltip1.Enabled = sMsg != string.Empty;

            if (sMsg != string.Empty)
            {
                superTooltip1.Enabled = true;

                superTooltipInfo1.BodyText = sMsg;
                superTooltipInfo1.FooterImage = image;
                superTooltipInfo1.FooterText = @"(Info:)";
                superTooltip1.PositionBelowControl = true;
                if (ParentForm != null)
                {
                    var p = PointToScreen(new Point(0, 0));
                    superTooltip1.ShowTooltip(textBoxX1, new Point(p.X, p.Y + this.Height + 5));
                }
            }
            else
            {
                superTooltip1.HideTooltip();
            }
        }
        #region bModifValeurCle()
        /// <summary>
        /// Returns true when the text is blank, resolves to a key, or creation was accepted through
        /// bBCsaved. It runs PROFILE/LIB handling first, then the blank-text case, then a database
        /// lookup if the text or key changed, and finally notifies bindings.
        /// </summary>
        private bool bModifValeurCle()
        {
            // Both results are reset on each call, so earlier profile findings and name checks
            // never carry over.
            this.sProfileTrouve = null;
            this.bNomValide = true;
            if (this.sTable.Trim() == "PROFILE")
            {
                if (sChamp == "LIB")
                {
                    // While neither auto-creation nor auto-selection is on, a '?' anywhere in the
                    // text, for example after a paste, makes the lookup fail at once, so
                    // validation cancels.
                    if (textBoxX1.Text.IndexOf('?') != -1)
                    {
                        if (bAutoCreation == false)
                        {
                            if (bSelectProfileAuto == false)
                                return false;
                        }
                    }

                    // Name validity is checked only when creation is possible, either through
                    // auto-creation or from the creation button.
                    if (bAutoCreation || _bCallUserControlTypeActif)
                    {
                        bNomValide = NormeLin.Base.Profile.Profile_Factory.bPrfNamValide(textBoxX1.Text);
                        if (bNomValide)
                        {
                            bNomValide = NormeLin.Base.Profile.Profile_Factory.CanUsedForProfile(textBoxX1.Text, "", true, null);
                        }
                    }

                    string sMsg = string.Empty;
                    int iResultat = -1;
                    // The second argument is true when auto-creation is off; sProfileTrouve, sMsg
                    // and iResultat come back as out arguments and sMsg is shown in the tooltip, where an
                    // empty message hides it.
                    NormeLin.Base.Profile.ProfileAutoState state = NormeLin.Base.Profile.Profile_Factory.CreeProfileAutoSiNecessaire(textBoxX1.Text, bAutoCreation == false, out sProfileTrouve, out sMsg, out iResultat, null);
                    // Aborted raises ProfileAutoCreate; Created puts the found name into the box
                    // through the Text setter, which keeps the current key because the text is not
                    // blank.
                    if (state == ProfileAutoState.Aborted)
                    {
                        OnProfileAutoCreate(new EventArgs());
                    }
                    else if (state == ProfileAutoState.Created)
                    {
                        Text = sProfileTrouve;
                    }

                    this.AfficheInfo(sMsg);
                }
            }

            Boolean bRenvoieModif = false;
            Boolean SelectionValeurCleDansListeEffectuee = false;
            string sCommandeInitiale = "";

            // Blank text always validates. A null key becomes "", and PropertyChanged fires if a
            // key was cleared or the saved pair differs. Example: typing cleared key "12" to null,
            // so it becomes "", differs from saved "12", notifies, and both saved values become
            // "".
            if (this.textBoxX1.Text.Trim() == "")
            {
                if (sValeurCle == null)
                    sValeurCle = "";
                if (sValeurCle.Trim() != "")
                {
                    sValeurCle = "";
                    bRenvoieModif = true;
                }
                else if (sValeurCleSaved != sValeurCle || sValeurTextSaved != textBoxX1.Text.Trim())
                {
                    bRenvoieModif = true;
                }

                if (bRenvoieModif)
                {
                    OnPropertyChanged("ValeurCleInt");
                    sValeurTextSaved = textBoxX1.Text.Trim();
                    sValeurCleSaved = sValeurCle;
                }
                return true;
            }

            int iCnt = 0;
            // A lookup runs only when the text is non-empty and differs from the saved pair;
            // otherwise the existing key decides the result.
            if (textBoxX1.Text != "" && bModified)
            {
                bRenvoieModif = bModified;
                string sCommande = string.Empty;
                string sChampRecherche, sValeurRecherche;
                // A key set by code but not yet saved, for example by SelectKey(int), the dialog
                // or the creation form, is checked against the key field. Otherwise the text is
                // searched in the displayed field. Example: the dialog sets key "42" while "7" is
                // saved, so the filter is on the key field with value "42".
                if (sValeurCle != null && sValeurCle != sValeurCleSaved)
                {
                    sChampRecherche = sChampCle;
                    sValeurRecherche = sValeurCle;
                }
                else
                {
                    sChampRecherche = sChamp;
                    sValeurRecherche = textBoxX1.Text;
                }

                // Query mode builds SQL from sRequete or command in one of two ways. Table mode
                // uses a plain SELECT on the key field.
                if (ModeRequete)
                {
                    if (GetValRequete)
                    {
                        sCommande = GetCommandFromSource(sChampRecherche);
                    }
                    else
                    {
                        string scmdTemp = sRequete == null ? string.Empty : sRequete;
                        // Counts " WHERE " case-insensitively in sRequete. Two or more sends the
                        // search to the in-memory DataTable branch further down.
                        iCnt = Regex.Matches(scmdTemp, " WHERE ", RegexOptions.IgnoreCase).Count;
                        if (iCnt < 2)
                        {
                            // The caller's command text replaces sRequete as the base query and is
                            // remembered for restoring afterwards.
                            if (command != null)
                            {
                                sCommandeInitiale = command.CommandText;
                                scmdTemp = command.CommandText;
                            }
                            // bSelectionInList runs its own lookup only for sources with more than
                            // two " WHERE " and a " SELECT ", and returns true when it did so.
                            SelectionValeurCleDansListeEffectuee = bSelectionInList(scmdTemp, sChampRecherche, sValeurRecherche, sCommandeInitiale);
                            if (SelectionValeurCleDansListeEffectuee == false)
                            {
                                int iIndex = scmdTemp.ToUpperInvariant().IndexOf(" WHERE ");
                                if (iIndex == -1)
                                {
                                    // Without a WHERE, the @CHAMP condition, qualified with
                                    // sTable, is appended.
                                    sCommande = scmdTemp + " WHERE " + sTable + "." + sChampRecherche + " = @CHAMP";
                                }
                                else
                                {
                                    // With a WHERE, the @CHAMP condition takes the place of the
                                    // first WHERE keyword, and the text after that keyword is
                                    // appended behind it.
                                    sCommande = scmdTemp.Substring(0, iIndex - 1) + " WHERE " + sTable + "." + sChampRecherche + " = @CHAMP " + scmdTemp.Substring(iIndex + 6);
                                    // When a profile was found and auto-creation is off, the first
                                    // " AND " condition after the WHERE is removed from the built
                                    // command, up to the next ORDER, GROUP or OR, or to the end.
                                    if (sProfileTrouve != null && bAutoCreation == false)
                                    {
                                        string sWhere = scmdTemp.Substring(iIndex + 5);
                                        int iIndexDebut = sWhere.IndexOf(" AND ");
                                        if (iIndexDebut > 0)
                                        {
                                            string sCondition = string.Empty;
                                            int iIndexFin = sWhere.Substring(iIndexDebut).IndexOf(" ORDER ");
                                            // IndexOf returns -1 when nothing is found, so the
                                            // GROUP and then OR searches run only when no ORDER
                                            // follows; any ORDER position is used as the end of
                                            // the clause.
                                            if (iIndexFin == -1)
                                            {
                                                iIndexFin = sWhere.Substring(iIndexDebut).IndexOf(" GROUP ");
                                                if (iIndexFin == -1)
                                                    iIndexFin = sWhere.Substring(iIndexDebut).IndexOf(" OR ");
                                            }
                                            // iIndexFin is measured from iIndexDebut, so it serves
                                            // directly as the Substring length. Example: sWhere "
                                            // X=1 AND Y=2 ORDER BY Z" gives iIndexDebut 4 and an
                                            // ORDER at 8 in the tail, so sCondition is " AND Y=2".
                                            if (iIndexFin > 0)
                                                sCondition = sWhere.Substring(iIndexDebut, iIndexFin);
                                            else
                                                sCondition = sWhere.Substring(iIndexDebut);
                                            if (sCondition != string.Empty)
                                                sCommande = sCommande.Replace(sCondition, " ");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Table mode: SELECT <key field> FROM <table> WHERE <search field> = @CHAMP.
                    sCommande = "SELECT " + sChampCle + " FROM " + sTable + " WHERE " + sChampRecherche + " = @CHAMP";
                }

                // The built command runs unless the in-memory branch applies or bSelectionInList
                // already ran.
                if (iCnt < 2 && SelectionValeurCleDansListeEffectuee == false)
                {
                    DbDataReader r = null;
                    try
                    {
                        // The caller's command keeps its other parameters. Only CHAMP is replaced
                        // and the text is rewritten; otherwise a fresh command is created.
                        if (command != null)
                        {
                            sCommandeInitiale = command.CommandText;
                            NormeLin.ConnexionManager.Default.DelParameter(command, "CHAMP");
                            command.CommandText = sCommande;
                            NormeLin.ConnexionManager.Default.AddParameter(command, "CHAMP", sValeurRecherche);
                            r = NormeLin.ConnexionManager.Default.GetReader(command);
                        }
                        else
                        {
                            DbCommand c = NormeLin.ConnexionManager.Default.GetCommand(sCommande);
                            NormeLin.ConnexionManager.Default.AddParameter(c, "CHAMP", sValeurRecherche);
                            r = NormeLin.ConnexionManager.Default.GetReader(c);
                        }

                        // When searching by key, rows only confirm the existing key and no row
                        // clears it. When searching by text, the first row's key column is taken,
                        // so with duplicate matches the first row read wins.
                        if (r.HasRows)
                        {
                            if (sValeurCle == null)
                            {
                                if (r.Read() == false)
                                    sValeurCle = null;
                                else
                                    sValeurCle = r[sChampCle].ToString();
                            }
                        }
                        else
                            sValeurCle = null;
                    }
                    catch (Exception ex)
                    {
                        // Errors are shown with the SQL from the exception's Data["SQL"] when
                        // present; the key keeps the value it had before the query.
                        string s = null;
                        if (ex.Data["SQL"] != null)
                            s = ex.Data["SQL"].ToString();
                        ElnoRa.MessageBox.Show(ex.Message, "DBSearchTextBox source", SP_Message_Image.Error, s, null);
                    }
                    finally
                    {
                        if (r != null)
                        {
                            r.Close();
                            r.Dispose();
                        }
                        // Restores the caller's text captured before the rewrite.
                        if (command != null)
                            command.CommandText = sCommandeInitiale;
                        // The saved pair is updated even after a failure, so the same text is not
                        // looked up again until it changes.
                        this.sValeurTextSaved = this.textBoxX1.Text;
                        this.sValeurCleSaved = sValeurCle;
                    }
                }
                else if (SelectionValeurCleDansListeEffectuee == false)
                {
                    // Loads the whole sRequete result and filters it in memory with
                    // DataTable.Select. The search value is escaped by StringToRowFilter, and the
                    // first matching row supplies the key.
                    SP_DataTable dt = null;
                    NormeLin.ConnexionManager.Default.GetSPTableEtDataAdapter(sRequete, ref dt);

                    if (dt != null)
                    {
                        DataRow[] rows = dt.Select(sChampRecherche + "='" + (ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(sValeurRecherche)) + "'");

                        if (rows != null && rows.Length > 0)
                        {
                            if (sValeurCle == null)
                                sValeurCle = rows[0][sChampCle].ToString();
                        }
                        else
                            sValeurCle = null;
                    }
                    this.sValeurTextSaved = this.textBoxX1.Text;
                    this.sValeurCleSaved = sValeurCle;
                }
            }

            // PropertyChanged fires only when the call both succeeded and detected a change.
            bool bRetour = sValeurCle != null || bBCsaved;
            if (bRetour && bRenvoieModif)
            {
                OnPropertyChanged("ValeurCleInt");
            }

            return bRetour;
        }
        #endregion bModifValeurCle()

        private string GetCommandFromSource(string sVar)
        {
            string sSource = sRequete;
            if (sSource == null)
                sSource = string.Empty;
            if (command != null)
                sSource = command.CommandText;

            return "SELECT *" + Environment.NewLine
                + "FROM" + Environment.NewLine
                + "(" + Environment.NewLine
                + sSource + Environment.NewLine
                + ") SOURCE" + Environment.NewLine
                + "WHERE SOURCE." + sVar + " = @CHAMP";
        }

        private bool bSelectionInList(string sCommandeSource, string ChampPourSelect, string sValeur, string sCommandeInitiale)
        {
            bool bSelectionDansListe = false;
            string sCommande = string.Empty;

            if (Regex.Matches(sCommandeSource, " WHERE ", RegexOptions.IgnoreCase).Count > 2
                && sCommandeSource.ToUpperInvariant().Contains(" SELECT "))
            {
                bSelectionDansListe = true;
                string sTableSelect = sTable;
                int iIndexFrom = sCommandeSource.ToUpperInvariant().LastIndexOf(" FROM ");
                int iIndexWhere = sCommandeSource.ToUpperInvariant().IndexOf(" WHERE ", iIndexFrom);
                if (iIndexWhere != -1)
                    sCommande = sCommandeSource.Substring(0, iIndexWhere - 1) + " WHERE " + sTableSelect + "." + ChampPourSelect + " = @CHAMP " + sCommandeSource.Substring(iIndexWhere + 6);
                else
                    sCommande = sCommandeSource + " WHERE " + sTableSelect + "." + ChampPourSelect + " = @CHAMP";

                DbDataReader r = null;
                try
                {
                    if (command != null)
                    {
                        NormeLin.ConnexionManager.Default.DelParameter(command, "CHAMP");
                        command.CommandText = sCommande;
                        NormeLin.ConnexionManager.Default.AddParameter(command, "CHAMP", sValeur);
                        r = NormeLin.ConnexionManager.Default.GetReader(command);
                    }
                    else
                    {
                        DbCommand c = NormeLin.ConnexionManager.Default.GetCommand(sCommande);
                        NormeLin.ConnexionManager.Default.AddParameter(c, "CHAMP", sValeur);
                        r = NormeLin.ConnexionManager.Default.GetReader(c);
                    }

                    if (r.HasRows)
                    {
                        if (sValeurCle == null)
                        {
                            if (r.Read() == false)
                                sValeurCle = null;
                            else
                                sValeurCle = r[sChampCle].ToString();
                        }
                    }
                    else
                        sValeurCle = null;
                }
                catch (Exception ex)
                {
                    string s = null;
                    if (ex.Data["SQL"] != null)
                        s = ex.Data["SQL"].ToString();
                    ElnoRa.MessageBox.Show(ex.Message, "DBSearchTextBox source", SP_Message_Image.Error, s, null);
                }
                finally
                {
                    if (r != null)
                    {
                        r.Close();
                        r.Dispose();
                    }
                    // Restores the caller's command to the text passed in as sCommandeInitiale.
                    if (command != null)
                        command.CommandText = sCommandeInitiale;
                    this.sValeurTextSaved = this.textBoxX1.Text;
                    this.sValeurCleSaved = sValeurCle;
                }
            }
            return bSelectionDansListe;
        }

        /// <summary>
        /// Returns the display text for the current key. When the displayed and key fields are the
        /// same, or the table is ED_VALUES, the key itself is the text. Design mode returns an
        /// empty string. Errors while reading give null, while errors from creating the command or
        /// reader reach the caller.
        /// </summary>
        private string GetValueBestChoice()
        {
            if (DesignMode == false)
            {
                string sValeur = null;
                if (sChamp != sChampCle && sTable != "ED_VALUES")
                {
                    string sCommande = "SELECT " + sChamp + " FROM " + sTable + " WHERE " + sChampCle + " = @CHAMP";
                    // With GetValRequete, the source query is filtered on the key field instead of
                    // querying the table.
                    if (bGetValRequete)
                        sCommande = GetCommandFromSource(sChampCle);
                    DbCommand c = NormeLin.ConnexionManager.Default.GetCommand(sCommande);
                    NormeLin.ConnexionManager.Default.AddParameter(c, "CHAMP", sValeurCle);
                    DbDataReader r = NormeLin.ConnexionManager.Default.GetReader(c);
                    try
                    {
                        if (r.HasRows)
                        {
                            r.Read();
                            // Only the first matching row is used, and its value is trimmed.
                            sValeur = r[sChamp].ToString().Trim();
                        }
                    }
                    catch
                    {
                        sValeur = null;
                    }
                    finally
                    {
                        r.Close();
                        r.Dispose();
                    }
                    return sValeur;
                }
                sValeur = sValeurCle;
                return sValeur;
            }
            return string.Empty;
        }

        /// <summary>
        /// Asks Profile_Factory about the text with a '?' appended. When it reports information,
        /// the message is shown in the tooltip with the image of the profile category, if any. The
        /// reader is closed even if this fails.
        /// </summary>
        private void ManageProfileAuto()
        {
            int iId = 0;
            Unite unite = default(Unite);
            DbDataReader r = NormeLin.Base.Profile.Profile_Factory.GetProfileAutoDataReader(textBoxX1.Text + "?", null);
            try
            {
                string sMsg = "";
                Profile_Category categorie = Profile_Category.None;
                Image image = null;
                if (NormeLin.Base.Profile.Profile_Factory.GetInfosProfileAuto(r, out iId, out sMsg, out categorie, out unite))
                {
                    if (ProfileTypeCollection == null)
                        ProfileTypeCollection = ProfileTypeCollection.GetAll();
                    if (categorie != Profile_Category.None)
                        image = ProfileTypeCollection[categorie].Image235x280;
                    AfficheInfo(sMsg, image);
                }
            }
            finally
            {
                r.Close();
                r.Dispose();
            }
        }

        #region  DisplayList(string str)
        /// <summary>
        /// For ED_VALUES it opens FormProductSelect and takes the chosen product's name and ID.
        /// Otherwise it opens FrmDBSearchTextBox with this control's settings and str as the
        /// initial filter. Both paths end in WantClose, so validation and KeySelected follow a
        /// selection.
        /// </summary>
        private void DisplayList(string str)
        {
            if (this.sTable.Trim() == "ED_VALUES")
            {
                FormProductSelect frmProduct = new FormProductSelect();
                if (this.Titre != null)
                    frmProduct.Text = ValvoNia.Base.Traduction.TradWord(this.Titre);
                OnFrmProductSelectBeforeOpen(frmProduct);
                frmProduct.MyLoad();
                if (frmProduct.ShowDialog(this) == DialogResult.OK)
                {
                    bIgnoreLostFocus = false;
                    SetTextBoxText(frmProduct.SelectedProduct.Name);
                    sValeurCle = frmProduct.SelectedProduct.ID.ToString();
                    sValeurCleSaved = "";
                    // Validates the product just chosen, so KeySelected is raised with its ID.
                    WantClose(this);
                }
                // The product form is unloaded and disposed whether or not a product was chosen.
                frmProduct.MyUnLoad();
                frmProduct.Dispose();
                return;
            }

            // The using block disposes the dialog on every path, including the early return for
            // profile-auto.
            using (FrmDBSearchTextBox frm = new FrmDBSearchTextBox(bModeRequete, sChamp, sChampCle, sTable, sRequete, sValeurCle, str, type, command, _param, _HasEmptyRow, sSpTableChampDefaultSort, bAutomaticSort, iTradContext))
            {
                try
                {
                    if (this.Titre != null)
                        frm.Text = ValvoNia.Base.Traduction.TradWord(this.Titre);
                    frm.OverrideSpTable = this.OverrideSpTable;

                    frm.Function = functionUserControl;
                    // The caller's handlers are attached directly to the dialog, and the finally
                    // block detaches them.
                    frm.UserControlTypeBeforeOpen += UserControlTypeBeforeOpen;
                    frm.UserControlLockKey1 = UserControlLockKey1;
                    frm.UserControlLockField1 = UserControlLockField1;
                    OnFrmSelectionBeforeOpen();
                    frm.StartPosition = FormStartPosition.CenterParent;
                    // ParentForm is used without a check, so the control must sit on a form. The
                    // dialog takes the parent's font and is capped at the parent's size when the
                    // parent exceeds the dialog's minimum size in both directions.
                    frm.Font = ParentForm.Font;
                    Size s = new Size(ParentForm.Width, ParentForm.Height);
                    if (s.Width > frm.MinimumSize.Width && s.Height > frm.MinimumSize.Height)
                        frm.MaximumSize = new Size(ParentForm.Width, ParentForm.Height);

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The key is cleared first, so a profile-auto return below leaves no key
                        // behind.
                        sValeurCle = null;
                        SetTextBoxText(frm.ValeurRetour.Trim());

                        bIgnoreLostFocus = false;
                        if (this.sTable.Trim() == "PROFILE")
                        {
                            if (sChamp == "LIB")
                            {
                                if (bAutoCreation == false)
                                {
                                    if (bSelectProfileAuto == false)
                                    {
                                        // For PROFILE/LIB without auto options, a returned value
                                        // ending in '?' is a profile-auto request. The '?' is
                                        // stripped, the caret moves to the end and help is shown,
                                        // with no key and no validation. Example: "IPE?" becomes
                                        // "IPE".
                                        if (this.textBoxX1.Text.Length > 0 && this.textBoxX1.Text[this.textBoxX1.Text.Length - 1] == '?')
                                        {
                                            SetTextBoxText(StringFunctions.SP_Substring(textBoxX1.Text, 0, textBoxX1.Text.Length - 1));
                                            textBoxX1.SelectionStart = textBoxX1.Text.Length;
                                            ManageProfileAuto();
                                            return;
                                        }
                                    }
                                }
                            }
                        }

                        // The dialog's key is validated by WantClose; since it differs from the
                        // saved key, the lookup confirms it on the key field.
                        sValeurCle = frm.ValeurRetourCle;
                        WantClose(this);
                    }
                    return;
                }
                finally
                {
                    if (frm != null)
                        frm.UserControlTypeBeforeOpen -= UserControlTypeBeforeOpen;
                }
            }
        }
        #endregion  DisplayList(string str)

        #region WantClose()
        /// <summary>
        /// Runs the Validating handler directly with fresh arguments and returns them, so callers
        /// can check Cancel; Validated is not raised on this path.
        /// </summary>
        private CancelEventArgs WantClose(object sender)
        {
            CancelEventArgs e = new CancelEventArgs();
            textBoxX1_Validating(sender, e);
            return e;
        }
        #endregion WantClose()

        #region  SetButtonAccess()
        private void SetButtonAccess()
        {
            // The creation button is visible only when the box is editable, icons are on and a
            // Function allowing creation exists. The list button needs only an editable box with
            // icons on.
            textBoxX1.ButtonCustom.Visible = (textBoxX1.ReadOnly == false && bAffichageIcone == true && functionUserControl!=null) ? functionUserControl.bCreation : false;
            textBoxX1.ButtonCustom2.Visible = (textBoxX1.ReadOnly == false && bAffichageIcone == true);
        }
        #endregion  SetButtonAccess()

        private void SP_UserControlForm_ManagedFormLoaded(object sender, ManagedForm e)
        {
            // Relays the creation form's ManagedFormLoaded, with this control as sender.
            if (ManagedFormLoaded != null)
                ManagedFormLoaded(this, e);
        }

        #region _bResizeTextBoxInsideAllowed
        /// <summary>
        /// Cleared while SetBoundsCore resizes the inner box, so DBSearchTextBox_SizeChanged does
        /// not re-enter it.
        /// </summary>
        private bool _bResizeTextBoxInsideAllowed = true;
        #endregion _bResizeTextBoxInsideAllowed
        #region  SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        /// <summary>
        /// The requested width goes to the inner box, and the control always takes the inner box's
        /// height. The null check covers calls made before InitializeComponent has created the
        /// inner box, for example from the base constructor.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (textBoxX1 != null)
            {
                _bResizeTextBoxInsideAllowed = false;
                textBoxX1.Size = new Size(width, textBoxX1.Size.Height);
                _bResizeTextBoxInsideAllowed = true;
                base.SetBoundsCore(x, y, width, textBoxX1.Size.Height, specified);
            }
            else
                base.SetBoundsCore(x, y, width, height, specified);
        }
        #endregion  SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)

        #region  OnPropertyChanged(string propertyName)
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raises PropertyChanged only when there are subscribers; the name passed is always
            // "ValeurCleInt".
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }
        #endregion OnPropertyChanged(string propertyName)

        #region  OnValidated(object sender, EventArgs e)
        protected virtual void OnValidated(object sender, EventArgs e)
        {
            // Raises Validated only when there are subscribers, passing on the inner box as
            // sender.
            if (Validated != null)
                Validated(sender, e);
        }
        #endregion  OnValidated(object sender, EventArgs e)

        #region OnKeyPress
        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Raises KeyPress only when there are subscribers, with the inner box as sender.
            if (KeyPress != null)
                KeyPress(sender, e);
        }
        #endregion OnKeyPress

        #region OnCreateNewData(CancelEventArgs e)
        protected virtual void OnCreateNewData(CancelEventArgs e)
        {
            // Handlers can set Cancel to stop the creation during validation.
            if (CreateNewData != null)
            {
                CreateNewData(this, e);
            }
        }
        #endregion OnCreateNewData(CancelEventArgs e)

        #region  OnProfileAutoCreate(EventArgs e)
        protected virtual void OnProfileAutoCreate(EventArgs e)
        {
            // Raises ProfileAutoCreate only when there are subscribers.
            if (ProfileAutoCreate != null)
            {
                ProfileAutoCreate(this, e);
            }
        }
        #endregion OnProfileAutoCreate(EventArgs e)

        #region  OnFrmSelectionBeforeOpen()
        protected virtual void OnFrmSelectionBeforeOpen()
        {
            // Raises FrmSelectionBeforeOpen only when there are subscribers.
            if (FrmSelectionBeforeOpen != null)
            {
                FrmSelectionBeforeOpen(this, new EventArgs());
            }
        }
        #endregion OnFrmSelectionBeforeOpen()
        #region  OnFrmProductSelectBeforeOpen(FormProductSelect frmProductSelect)
        protected virtual void OnFrmProductSelectBeforeOpen(FormProductSelect frmProductSelect)
        {

            // Subscribers receive the product form before MyLoad runs and before it is shown.
            if (FrmProductSelectBeforeOpen != null)
            {
                FrmProductSelectBeforeOpen(this, new FrmProductSelectBeforeOpenEventArgs(frmProductSelect));
            }
        }
        #endregion OnFrmProductSelectBeforeOpen(FormProductSelect frmProductSelect)

        #region  OnKeySelected()
        /// <summary>
        /// When creation was accepted, only the text is sent, since no key exists yet; otherwise
        /// the text and the key are sent. The declined-creation flag is cleared only when there are
        /// subscribers.
        /// </summary>
        protected virtual void OnKeySelected()
        {
            if (KeySelected != null)
            {
                if (bBCsaved)
                {
                    KeySelected(this, new KeySelectedEventArgs(textBoxX1.Text));
                }
                else
                {
                    KeySelected(this, new KeySelectedEventArgs(textBoxX1.Text, ValeurCle));
                }
                SelectionProfileAutoEffectuee = false;
            }
        }
        #endregion OnKeySelected()

        #region  OnUserControlTypeBeforeOpen(UserControlBeforeOpenEventArgs e)
        protected virtual void OnUserControlTypeBeforeOpen(UserControlBeforeOpenEventArgs e)
        {
            // Raises UserControlTypeBeforeOpen only when there are subscribers.
            if (UserControlTypeBeforeOpen != null)
            {
                UserControlTypeBeforeOpen(this, e);
            }
        }
        #endregion OnUserControlTypeBeforeOpen()

        #region OnReadOnlyChanged()
        protected virtual void OnReadOnlyChanged()
        {
            // Raises ReadOnlyChanged only when there are subscribers.
            if (ReadOnlyChanged != null)
            {
                ReadOnlyChanged(this, new EventArgs());
            }
        }
        #endregion OnReadOnlyChanged()

        #region SetTextBoxText(string text)

        /// <summary>
        /// By default it marks the write as self-made, so textBoxX1_TextChanged keeps the key. With
        /// forceUpdate the change clears the key and notifies bindings as if typed.
        /// </summary>
        protected void SetTextBoxText(string text, bool forceUpdate = false)
        {
            if (forceUpdate == false)
                _bIsSelfUpdating = true;
            textBoxX1.Text = text;
            if (forceUpdate == false)
                _bIsSelfUpdating = false;
        }
        #endregion SetTextBoxText(string text)

        #region UpdateBackColor()
        /// <summary>
        /// Mettre à jour la couleur de fond du textBoxX1 en fonction des conditions d'utilisation.
        /// </summary>
        public void UpdateBackColor()
        {
            // Delegates to the inner box, which recomputes its color from its own state.
            textBoxX1.UpdateBackColor();
        }
        #endregion UpdateBackColor()

        #region  SendTab()
        /// <summary>
        /// Validates only when something changed and no declined creation is pending, then moves
        /// focus unless validation cancelled. Unchanged text moves on without a lookup.
        /// </summary>
        public void SendTab()
        {

            CancelEventArgs e = null;

            if (bModified)
            {
                if (SelectionProfileAutoEffectuee == false)
                {
                    e = WantClose(this);
                }
            }

            SelectionProfileAutoEffectuee = false;
            if (e == null || e.Cancel == false)
            {
                if (ParentForm != null)
                {
                    // Writes a trace line with the control's name to console output.
                    Console.WriteLine("===>" + Name + "  : SendTab()");
                    ParentForm.SelectNextControl(this, true, true, true, true);
                }
            }
        }
        #endregion SendTab()

        #region SelectKey(string text, int id)
        /// <summary>
        /// Sets the text and key and raises KeySelected directly, with no validation and no update
        /// of the saved pair. A later SendTab therefore still counts as modified and looks the key
        /// up.
        /// </summary>
        public void SelectKey(string text, int id)
        {
            SetTextBoxText(text);
            sValeurCle = id.ToString();
            if (KeySelected != null)
                KeySelected(this, new KeySelectedEventArgs(text.Trim(), id.ToString()));
        }
        #endregion SelectKey(string text, int id)

        #region SelectKey(int id)
        /// <summary>
        /// Raises Enter, sets the key and fetches its display text, then validates. Example: id 42
        /// gives key "42", the text from the database, and a lookup on the key field.
        /// </summary>
        public void SelectKey(int id)
        {
            bIgnoreLostFocus = false;
            this.OnEnter(new EventArgs());
            sValeurCle = id.ToString();
            string s = GetValueBestChoice();
            SetTextBoxText(s);
            WantClose(this);
        }
        #endregion SelectKey(int id)

        #region SelectKey(string Text, bool bAutoCreation)
        /// <summary>
        /// With bAutoCreation true, auto-creation is switched on for good and the confirmation is
        /// dropped, so a missing value is accepted silently; the parameter shadows the field.
        /// </summary>
        public void SelectKey(string Text, bool bAutoCreation)
        {
            OnEnter(new EventArgs());
            SetTextBoxText(Text);

            if (bAutoCreation)
            {
                this.bAutoCreation = true;
                this._bConfirmeCreation = false;
            }

            this.WantClose(this);
        }
        #endregion SelectKey(string Text, bool bAutoCreation)

        #region SelectKeyWithUpdate(string text)
        /// <summary>
        /// Unlike SelectKey, the forced update lets TextChanged clear the key, so validation
        /// searches by the new text.
        /// </summary>
        public void SelectKeyWithUpdate(string text)
        {
            bIgnoreLostFocus = false;
            this.OnEnter(new EventArgs());
            SetTextBoxText(text, true);
            WantClose(this);
        }
        #endregion SelectKeyWithUpdate(string text)

        #region SetUserControlCreationParameter(params object[] parameters)
        /// <summary>
        /// Stored and handed to the creation form and the selection dialog.
        /// </summary>
        public void SetUserControlCreationParameter(params object[] parameters)
        {
            _param = parameters;
        }
        #endregion SetUserControlCreationParameter(params object[] paramters)

        #region Dispose(bool disposing)
        /// <summary>
        /// Disposes the designer component container, if any, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose(bool disposing)
        #endregion Fonctions

        #region Code généré par le Concepteur de composants
        private System.ComponentModel.IContainer components;

        #region InitializeComponent()

        /// <summary>
        /// Builds the inner box docked to fill with upper-case character casing, two custom buttons
        /// with images from the resources, and a 249 by 20 size matching the control.
        /// </summary>
        private void InitializeComponent()
        {
           
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBSearchTextBox));
            this.textBoxX1 = new ElnoRa.TabTextBox();
            this.SuspendLayout();
            // 
            // textBoxX1
            // 
            this.textBoxX1.AllowManualBackColor = false;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX1.ButtonCustom.Image")));
            this.textBoxX1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX1.ButtonCustom2.Image")));
            this.textBoxX1.ButtonCustom2.Visible = true;
            this.textBoxX1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxX1.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX1.Dock = DockStyle.Fill;
            this.textBoxX1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxX1.FocusHighlightEnabled = true;
            this.textBoxX1.ForbiddenChar = null;
            this.textBoxX1.Location = new System.Drawing.Point(0, 0);
            this.textBoxX1.MandatoryField = false;
            this.textBoxX1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(249, 20);
            this.textBoxX1.TabIndex = 2;
            this.textBoxX1.ToUpper = false;
            // 
            // DBSearchTextBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBoxX1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DBSearchTextBox";
            this.Size = new System.Drawing.Size(249, 20);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent()

        #endregion Code généré par le Concepteur de composants
    }
}
