using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ElnoRa.Messages;

namespace ElnoRa
{
    /// <summary>
    /// Editeur d'entiers datagridview.
    /// </summary>
    [ToolboxItem(false), ComVisible(false)]
    public class IntegerInputEditingControl : SpIntegerInput, IDataGridViewEditingControl
    {
        #region IDataGridViewEditingControl Members

        /// <summary>
        /// Récupère ou définit votre propre dataGridView pour cet éditeur.
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                // Returns whatever the grid assigned through the setter; null until the grid has
                // attached this control, and OnValueChanged and ProcessCmdKey dereference it.
                return datagrid;
            }
            set
            {
                datagrid = value;
            }
        }

        /// <summary>
        /// Retourne le curseur d'affichage de l'éditeur.
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }

        /// <summary>
        /// Récupère ou définit l'index de ligne dans la dataGridView pour cette
        /// cellule.
        /// </summary>
        public int EditingControlRowIndex
        {
            get
            {
                return rowindex;
            }
            set
            {
                rowindex = value;
            }
        }

        /// <summary>
        /// True by default, so Up/Down step the number; when false, ProcessCmdKey turns them into
        /// row navigation instead.
        /// </summary>
        private bool downUp = true;

        /// <summary>
        /// Vouloir ou non que l'on redessine l'éditeur lors des changements de la valeur.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Récupère ou définit s"il faut notifier la grid ou non.
        /// </summary>
        public bool EditingControlValueChanged
        {
            get
            {
                return hasChanged;
            }
            set
            {
                hasChanged = value;
            }
        }

        /// <summary>
        /// Retourne la valeur affichée dans la DataGridView dans la cellule.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                // Formats the current integer with the thread culture; the grid receives this
                // string as the formatted value.
                return Value.ToString();
            }
            set
            {
                // Only a boxed int is accepted; a string or any other type is silently ignored and
                // the current Value is kept.
                if (value is int) Value = (int)value;
            }
        }

        /// <summary>
        /// Retourne la valeur courrante.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Applique les parametres d'affichage désirés.
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// Determine si on traite la touche entrée ou non.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                // Up/Down are claimed only while the spin buttons are shown; otherwise the grid
                // gets them, even though ProcessCmdKey may already have consumed them.
                case Keys.Up:
                case Keys.Down:

                    // Les flèches incrémentent la valeur si les boutons haut/bas sont affichés.
                    return this.ShowUpDown;
                default:
                    // Any other key is kept by the editor unless the grid asked for it.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Prépare l'éditeur à être affiché sur la cellule.
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        { }

        #endregion IDataGridViewEditingControl Members

        private DataGridView datagrid;
        private bool hasChanged;
        private int rowindex;
        /// <summary>
        /// Last value reported to the grid, compared in OnValueChanged so that setting an equal
        /// value does not mark the cell dirty.
        /// </summary>
        private int savedvalue;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public IntegerInputEditingControl() : base() { savedvalue = this.Value; }

        /// <summary>
        /// définit les évenements déclencheur de changement de validation de l'édition.
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // During initialisation the baseline only follows the value, so loading the cell value
            // does not count as a user edit.
            if (isiniting) savedvalue = this.Value;
            // Notify the DataGridView that the contents of the cell
            // have changed.
            else if (savedvalue != this.Value) //on met a jour les valeurs.
            {
                // The flag is set before notifying so the grid reads EditingControlValueChanged as
                // true when it reacts to the dirty notification.
                hasChanged = true;
                savedvalue = this.Value; //keep the old
                datagrid.NotifyCurrentCellDirty(true);
            }

            base.OnValueChanged(eventargs);
        }

        /// <summary>
        /// Intercepte les touches pour modification flèche haut /down.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            // ProcessCmdKey runs before the spin handling, so in navigation mode the arrow never
            // reaches the increment logic.
            if (!downUp)
            {
                if (key == Keys.Up || key == Keys.Down)
                {
                    // The pending edit is committed before the move so the typed value is not lost
                    // when the current row changes.
                    ControlExtender.Validate(datagrid);
                    BindingSource source = datagrid.DataSource as BindingSource;
                    if (source != null)
                    {
                        if (key == Keys.Up)
                            source.MovePrevious();
                        else if (key == Keys.Down)
                            source.MoveNext();
                        // Returning true marks the key as handled, so neither the base control nor the
                        // grid processes it again.
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Activer ou désactiver les touches up ou down.
        /// </summary>
        public bool UpDownKeyIncrement
        {
            get
            {
                return downUp;
            }
            set
            {
                downUp = value;
            }
        }

        private bool isiniting = false;

        /// <summary>
        /// Acceder si il y a initialisation en cours.
        /// </summary>
        public bool IsInitMode
        {
            get { return isiniting; }
            // Only code in this assembly can switch initialisation mode; outside callers can only
            // read it.
            internal set { isiniting = value; }
        }
    }
}
