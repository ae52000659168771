using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Data
{
    /// <summary>
    /// Classe de l'editing control
    /// </summary>
    [System.ComponentModel.ToolboxItem(false), System.Runtime.InteropServices.ComVisible(false)]
    public class DbSearchTextBoxEditingControl : DBSearchTextBox, IDataGridViewEditingControl
    {
        #region Programation par Etats

        /// <summary>
        /// La méthode passe à False vers l'état Editing dans OnKeyPress
        /// </summary>
        private bool _startEditing = true;

        /// <summary>
        /// Etat de la méthode au démarrage : Déclenchement de l'édition
        /// </summary>
        internal bool StartEditing
        {
            get { return _startEditing; }
            set { _startEditing = value; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The formatted value is the key as a string whenever a key is set; the text is returned
        /// only when there is no key and auto-creation is off.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                if (ValeurCleInt != null)
                {
                    return ValeurCleInt.ToString();
                }
                if (AutoCreation)
                {
                    // Permet de ne pas afficher une ligne vide par défaut si la case est vide (Bug du aux Sql.TextOnly)
                    return string.Empty;
                }

                return Text;
            }
            set
            {
                // Only int values are taken as keys; strings and any other types are ignored.
                if (value is int)
                {
                    // Renvoi de la clé principale
                    ValeurCleInt = (int) value;
                }
            }
        }

        /// <summary>
        /// Basé sur le numéro de la ligne à la quelle la cellule fait parti
        /// </summary>
        private int _editingControlRowIndex = -1;

        public int EditingControlRowIndex
        {
            get { return _editingControlRowIndex; }
            set { _editingControlRowIndex = value; }
        }

        /// <summary>
        /// Curseur du panneau d'édition : celui du contrôle
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        /// <summary>
        /// Pas de reposition du controle d'Edition lorsque le texte change
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        /// <summary>
        /// Propriété sur le DataGridView conteneur
        /// </summary>
        private DataGridView _editingControlDataGridView;

        public DataGridView EditingControlDataGridView
        {
            get { return _editingControlDataGridView; }
            set { _editingControlDataGridView = value; }
        }

        private bool _editingControlValueChanged;

        /// <summary>
        /// Stockage de l'etat de la valeur resultat du dbSearchTextBox
        /// </summary>
        public bool EditingControlValueChanged
        {
            get { return _editingControlValueChanged; }
            set { _editingControlValueChanged = value; }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DbSearchTextBoxEditingControl()
            : base()
        {
        }
        #endregion

        #region Methods
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;

            // Si le contrôle possède une règle particulière de backcolor
            if (AllowManualBackColor)
            {
                // Changement avec la couleur de fond de la cellule
                BackColor = dataGridViewCellStyle.BackColor;
            }
        }

        /// <summary>
        /// Redifinition des keys
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // The modifier bits are masked off so that, for example, Shift+Down is still handled
            // as Down.
            Keys keyCode = key & Keys.KeyCode;
            // Les touches de navigation (pages, début, fin, flèches) sont gérées par le dbSearchTextBox, les autres selon le DataGridView
            switch (keyCode)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    // Other keys go to the control only when the grid does not want them itself,
                    // which leaves Tab and Enter for grid navigation.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// The selection is left alone on purpose, because OnKeyPress replaces the text on the
        /// first key anyway.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Pas de sélection
        }

        protected override void OnKeySelected()
        {
            // With no owning grid, a selection neither marks the value as changed nor raises the
            // base event.
            if (_editingControlDataGridView != null)
            {
                _editingControlValueChanged = true;
                base.OnKeySelected();
            }
        }

        /// <summary>
        /// Message le DataGridView que la cellule courante a changé (Permet d'enlever la petite croix rouge de changement de saisie)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Notify the DataGridView that the contents of the cell have changed.
            _editingControlDataGridView.NotifyCurrentCellDirty(true);
            // The grid is notified before the base event; this throws when the control is not
            // attached to a grid.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Permet de remplacer tous les caractères par le caractère tapé juste après le focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The first key after editing starts replaces all existing text; for example, typing
            // "a" over "Paris" leaves "a" with the caret after it.
            if (_startEditing)
            {
                SelectionStart = 0;
                SelectionLength = Text.Length;

                char keyChar = e.KeyChar;
                SetTextBoxText(keyChar.ToString(), true);

                SelectionStart = 1;
                _startEditing = false;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Mise en place des valeurs correspondantes au dbsearchtextbox pour la récupération de son contenu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // ce code necessaire pour que le context menu strip soit mis a jour avant l'affichage, et que le boutton enter puisse etre pris en compte (avec la nouvelle source -> espace)
            if (_editingControlDataGridView != null)
            {

                // The search settings are reread from the column on every enter, so changes made
                // in the column's OnEnter handler apply to this edit.
                if (
                    _editingControlDataGridView.Columns[_editingControlDataGridView.CurrentCell.ColumnIndex] is DbSearchTextBoxColumn column)
                {
                    column.OnEnter(e);
                    ModeRequete = column.ModeRequete;
                    Requete = column.Requete;
                    Command = column.Command;
                    Titre = column.FormTitle;
                }
            }
        }
        #endregion
    }
}
