using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Properties;

namespace ElnoRa.Data
{
    /// <summary>
    /// Classe des cellules DbSearchTextBox du DataGridView
    /// </summary>
    public class DbSearchTextBoxCell : DataGridViewTextBoxCell
    {
        #region Variables
        private DbSearchTextBoxEditingControl _editingSearchTextBox;
        private bool mandatoryField;
        private object displayedText = DBNull.Value;
        #endregion

        #region Constructeur
        public DbSearchTextBoxCell()
            : base()
        {
        }
        #endregion

        #region Properties
        public override Type EditType
        {
            get { return typeof(DbSearchTextBoxEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(string); }
        }

        public override Type FormattedValueType
        {
            get { return base.FormattedValueType; }
        }
        #endregion

        #region KeyDown Events

        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        #endregion

        #region Methods

        #region override methods
        /// <summary>
        /// Modification du contrôle d'édition lorsque le focus est donnée à la colonne DbSearchBoxItem
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Vérification de certains évènements et liaison si besoin
            // The validating handler and the control events are attached on every edit, and
            // DetachEditingControl removes both.
            DataGridView.CellValidating -= DataGridView_CellValidating;
            DataGridView.CellValidating += DataGridView_CellValidating;

            // Tentative de récupération de l'objet (si on est en liaison)
            IMandatoryPropertyObject dataObject = (DataGridView.Rows[rowIndex].DataBoundItem as IMandatoryPropertyObject);
            // A field counts as mandatory only when the row is bound to an
            // IMandatoryPropertyObject that flags this column's data property; unbound rows are
            // never mandatory.
            mandatoryField = ((dataObject != null) && dataObject.IsMandatoryField(OwningColumn.DataPropertyName));

            // The grid reuses one editing control, so this is read before base initialisation, and
            // the control is reconfigured from the owning column on every edit.
            _editingSearchTextBox = DataGridView.EditingControl as DbSearchTextBoxEditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The key is reset to -1 first so a key from the previously edited row does not remain
            // while the properties below are applied; the cell's real Value is set further down.
            _editingSearchTextBox.ValeurCleInt = -1;

            #region Couleur de fond et Style

            _editingSearchTextBox.Border.Class = "bubble";

            // Mandatory fields keep the colour chosen by UpdateBackColor instead of taking the
            // cell style colour.
            if (!mandatoryField)
            {
                _editingSearchTextBox.BackColor = dataGridViewCellStyle.BackColor;
                _editingSearchTextBox.ForeColor = dataGridViewCellStyle.ForeColor;
            }

            //Si le champ est obligatoire, il faut pas que sa couleur change au début de l'édition
            _editingSearchTextBox.AllowManualBackColor = !mandatoryField;
            #endregion

            #region Champs
            // Propriétaires
            DbSearchTextBoxColumn dbSearchTextBoxColumn = (DbSearchTextBoxColumn)OwningColumn;

            // MandatoryField must be set before UpdateBackColor so the colour reflects the current
            // row.
            _editingSearchTextBox.MandatoryField = mandatoryField;
            _editingSearchTextBox.UpdateBackColor();
            _editingSearchTextBox.Champ = dbSearchTextBoxColumn.ChampAffiche;
            _editingSearchTextBox.ChampCle = dbSearchTextBoxColumn.ChampCle;
            _editingSearchTextBox.ModeRequete = dbSearchTextBoxColumn.ModeRequete;
            _editingSearchTextBox.Table = dbSearchTextBoxColumn.Table;
            _editingSearchTextBox.Requete = dbSearchTextBoxColumn.Requete;
            _editingSearchTextBox.AutoCreation = dbSearchTextBoxColumn.AutoCreation;
            _editingSearchTextBox.GetValRequete = dbSearchTextBoxColumn.GetValRequete;
            _editingSearchTextBox.HasEmptyRow = dbSearchTextBoxColumn.HasEmptyRow;
            _editingSearchTextBox.MaxLength = dbSearchTextBoxColumn.iMaxLength;

            //Clé étrangère
            _editingSearchTextBox.ValeurCleInt = Value;

            _editingSearchTextBox.Command = dbSearchTextBoxColumn.Command;
            // Turning StartEditing back on makes the first key typed replace the whole text, as
            // OnKeyPress does.
            _editingSearchTextBox.StartEditing = true;
            _editingSearchTextBox.bConfirmeCreation = false;
            _editingSearchTextBox.ForbiddenChar = dbSearchTextBoxColumn.ForbiddenChar;
            _editingSearchTextBox.AffichageIcone = dbSearchTextBoxColumn.ForceSearchButton;
            _editingSearchTextBox.AutomaticSort = dbSearchTextBoxColumn.AutomaticSort;

            // Propriétés    
            if (DataGridView is SP_DataGridViewX)
            {
                // Only SP_DataGridViewX grids carry a translation context; other grids leave the
                // control's value unchanged.
                _editingSearchTextBox.TradContext = ((SP_DataGridViewX)DataGridView).TradContext;
            }
            #endregion

            // Les évènements du contrôle sont attachés une seule fois par édition
            _editingSearchTextBox.CreateNewData -= _editingSearchTextBox_CreateNewData;
            _editingSearchTextBox.ProfileAutoCreate -= _editingSearchTextBox_ProfileAutoCreate;
            _editingSearchTextBox.FrmProductSelectBeforeOpen -= _editingSearchTextBox_FrmProductSelectBeforeOpen;
            _editingSearchTextBox.CreateNewData += _editingSearchTextBox_CreateNewData;
            _editingSearchTextBox.ProfileAutoCreate += _editingSearchTextBox_ProfileAutoCreate;
            _editingSearchTextBox.FrmProductSelectBeforeOpen += _editingSearchTextBox_FrmProductSelectBeforeOpen;
        }


        /// <summary>
        /// Permet de restaurer l'ancien contrôle d'édition lorsque le focus est enlevé de la cellule
        /// </summary>
        public override void DetachEditingControl()
        {
            // Removing the handler ensures no other cell can validate against this editing control
            // once editing ends.
            DataGridView.CellValidating -= DataGridView_CellValidating;

            #region Dispose
            _editingSearchTextBox.CreateNewData -= _editingSearchTextBox_CreateNewData;
            _editingSearchTextBox.ProfileAutoCreate -= _editingSearchTextBox_ProfileAutoCreate;
            _editingSearchTextBox.FrmProductSelectBeforeOpen -= _editingSearchTextBox_FrmProductSelectBeforeOpen;
            base.DetachEditingControl();
            #endregion
        }
        #endregion

        #region Tools
        /// <summary>
        /// The base call still runs for its side effects, but the cell shows the label cached by
        /// GetValue, not the raw key.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            return displayedText;
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            //Si on a appuyé sur F3
            if (e.KeyData == Keys.F3)
            {
                // Si l'entrée en mode édition est ok
                if (DataGridView.BeginEdit(false))
                {
                    // The F3 press is suppressed on the cell and sent again as a synthetic
                    // keystroke, so that the editing control, which now has focus, receives it.
                    e.SuppressKeyPress = true;
                    //Envoi de l'evenement Clavier F3 pour la fenetre d'édition.
                    keybd_event(0x72, 0x3D, 0, 0);
                    keybd_event(0x72, 0x3D, 2, 0);
                }
            }

            base.OnKeyDown(e, rowIndex);
        }

        /// <summary>
        /// Every read of the key refreshes displayedText, so GetFormattedValue relies on GetValue
        /// having run first for the same row.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            //On récupèrele nombre actuel de la cellule
            object val = base.GetValue(rowIndex);

            //On met à jour le string correspondant
            displayedText = GetDependantValue(val);

            //On renvoi la valeur actuelle
            return val;
        }

        /// <summary>
        /// Enregistre la valeur de la cellule puis signale le changement à la colonne propriétaire.
        /// </summary>
        /// <param name="rowIndex">The row in which the cell being set is located.</param>
        /// <param name="value">The value to be set the cell to.</param>
        /// <returns>True or false signifying success (true) or failure (false).</returns>
        protected override bool SetValue(int rowIndex, object value)
        {
            // The column is notified even when base.SetValue returns false.
            bool result = base.SetValue(rowIndex, value);
            DbSearchTextBoxColumn dbSearchTextBoxColumn = OwningColumn as DbSearchTextBoxColumn;
            if (dbSearchTextBoxColumn != null)
            {
                dbSearchTextBoxColumn.OnValueChanged(new EventArgs());
            }
            return result;
        }
        #endregion

        #region Events
        private void _editingSearchTextBox_ProfileAutoCreate(Object sender, EventArgs e)
        {
            DbSearchTextBoxColumn dbSearchTextBoxColumn = OwningColumn as DbSearchTextBoxColumn;
            if (dbSearchTextBoxColumn != null)
            {
                dbSearchTextBoxColumn.OnProfileAutoCreate(sender, e);
            }
        }
        private void _editingSearchTextBox_CreateNewData(Object sender, CancelEventArgs e)
        {
            DbSearchTextBoxColumn dbSearchTextBoxColumn = OwningColumn as DbSearchTextBoxColumn;
            if (dbSearchTextBoxColumn != null)
            {
                dbSearchTextBoxColumn.OnCreateNewData(sender, e);
            }
        }

        private void _editingSearchTextBox_FrmProductSelectBeforeOpen(Object sender, FrmProductSelectBeforeOpenEventArgs e)
        {
            DbSearchTextBoxColumn dbSearchTextBoxColumn = OwningColumn as DbSearchTextBoxColumn;
            if (dbSearchTextBoxColumn != null)
            {
                dbSearchTextBoxColumn.OnFrmProductSelectBeforeOpen(sender, e);
            }
        }

        void DataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (_editingSearchTextBox != null)
            {
                // When the search box does not validate, its text is cleared rather than the cell
                // edit being cancelled; e.Cancel is never set.
                if (!_editingSearchTextBox.Validate())
                {
                    _editingSearchTextBox.Text = string.Empty;
                }
            }
        }
        #endregion

        private object GetDependantValue(object val)
        {
            //On efface le string incrémentiel
            displayedText = string.Empty;

            // A null or DBNull key gives an empty label without querying the column.
            if (!CompareFunctions.NullOrDbNull(val))
            {
                // transtipage référencé
                DbSearchTextBoxColumn dbSearchTextBoxColumn = OwningColumn as DbSearchTextBoxColumn;
                // The column produces the label through its IFormattedValueSortingColumn
                // implementation; this cast fails when the owning column is not a
                // DbSearchTextBoxColumn.
                displayedText = ((IFormattedValueSortingColumn)dbSearchTextBoxColumn).GetFormattedValue(val);
            }

            return displayedText;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
