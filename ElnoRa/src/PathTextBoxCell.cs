using System;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Représente la celulle du control PathTextBoxColumn
    /// </summary>
    public class PathTextBoxCell : DataGridViewTextBoxCell
    {
        #region Override des proprietés

        /// <summary>
        /// Type d'élément éditable de la cellule.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that PathTextBoxCell uses.
                return typeof(PathTextBoxEditingControl);
            }
        }

        /// <summary>
        /// Type des données contenues dans la cellule.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        #endregion

        #region Member

        private PathTextBoxEditingControl _DatePickerEditing = null;
        #endregion

        #region Ctor

        /// <summary>
        /// Créée un nouvel objet de type PathTextBoxCell
        /// </summary>
        public PathTextBoxCell()
        {
        }

        #endregion

        /// <summary>
        /// Redéclare la methode InitializeEditingControl et reporte les paramètres de la colonne sur le control d'édition.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Keeps a link to the grid's shared editing control for this cell until
            // DetachEditingControl clears it.
            _DatePickerEditing = this.DataGridView.EditingControl as PathTextBoxEditingControl;

            if (_DatePickerEditing != null)
            {
                // Text is set again from the formatted value after the base call, so the editor
                // shows the cell's current path; a null formatted value would throw here.
                _DatePickerEditing.Text = initialFormattedValue.ToString();
                // The owning column is cast directly, so this cell has to live in a
                // PathTextBoxColumn; any other column throws an InvalidCastException.
                _DatePickerEditing.DirectoryErrorString = ((PathTextBoxColumn)this.OwningColumn).DirectoryErrorString;
                _DatePickerEditing.ShowNewFolderButton = ((PathTextBoxColumn)this.OwningColumn).ShowNewFolderButton;
                _DatePickerEditing.SupportFilterExtension = ((PathTextBoxColumn)this.OwningColumn).SupportFilterExtension;
                _DatePickerEditing.RootFolder = ((PathTextBoxColumn)this.OwningColumn).RootFolder;
                _DatePickerEditing.ValidateOnValidPath = ((PathTextBoxColumn)this.OwningColumn).ValidateOnValidPath;
                _DatePickerEditing.FillMode = ((PathTextBoxColumn)this.OwningColumn).FillMode;
            }
            // This call sits outside the null check, so it throws when the editing control is not
            // a PathTextBoxEditingControl.
            _DatePickerEditing.DoTrad();

        }

        /// <summary>
        /// Detahce le control.
        /// </summary>
        public override void DetachEditingControl()
        {
            // Dropping the reference after the base detach stops the cell from holding on to the
            // grid's shared editor once editing ends.
            base.DetachEditingControl();
            if (_DatePickerEditing != null)
            {
                _DatePickerEditing = null;
            }
        }
    }
}
