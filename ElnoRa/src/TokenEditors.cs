/*
 * Provides a DataGridView column whose cells store a comma-separated string of token values,
 * display each value as its token's Text, and edit the cell with a token editor. The column owns
 * the token list and a value-to-token lookup. The cell's GetFormattedValue splits the stored
 * string and maps each part through the column. InitializeEditingControl copies the column's
 * tokens and the cell value into the hosted editor. The editing control reports Value changes back
 * to the grid, so the edited cell is marked dirty and committed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using System.Drawing.Design;
namespace ElnoRa
{
    [ToolboxItem(false), ComVisibleAttribute(false)]
    public class TokenEditorColumn : DataGridViewColumn
    {
        EditToken[] _tokens;
        /// <summary>
        /// Lookup from token Value to token; when Values repeat, the first token in the array is
        /// kept.
        /// </summary>
        Dictionary<String, EditToken> _tokenMap;
        public EditToken[] Tokens
        {
            get
            {
                return _tokens;
            }
            set
            {
                // Each assignment rebuilds the lookup from scratch; null clears both the array and
                // the lookup.
                if (value != null)
                {
                    _tokens = value;
                    _tokenMap = new Dictionary<String, EditToken>();
                    foreach (EditToken token in value)
                    {
                        if (!_tokenMap.ContainsKey(token.Value))
                        {
                            _tokenMap.Add(token.Value, token);
                        }
                    }
                }
                else
                {
                    _tokens = null;
                    _tokenMap = null;
                }
            }
        }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template skips the check and is passed straight to the base class.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(TokenEditorCell)))
                {
                    throw new InvalidCastException("Must be a TokenEditorCell");
                }
                base.CellTemplate = value;
            }
        }
        public TokenEditorColumn()
            : base(new TokenEditorCell())
        {
            // Sorting is turned off for this column.
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        /// <summary>
        /// Example: with a token whose Value is "A" and Text is "Alpha", "A" returns "Alpha".
        /// Unknown values, tokens with empty Text, or an unset token list return the input
        /// unchanged.
        /// </summary>
        public String GetFormatedValue(String value)
        {
            if (_tokenMap != null)
            {
                if(_tokenMap.ContainsKey(value))
                {
                    EditToken token = _tokenMap[value];
                    if (!String.IsNullOrEmpty(token.Text))
                    {
                        return token.Text;
                    }
                }
            }
            return value;
        }
    }
    public class TokenEditorCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                return typeof(TokenEditorEditingControl);
            }
        }
        public override Type ValueType
        {
            get
            {
                return typeof(String);
            }
        }
        public TokenEditorCell()
            : base()
        {

        }
        /// <summary>
        /// The grid can hand the same editing control to different cells, so its token list is
        /// cleared and refilled from this cell's column each time.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            TokenEditorEditingControl editor = this.DataGridView.EditingControl as TokenEditorEditingControl;
            editor.Tokens.Clear();
            if ((this.OwningColumn as TokenEditorColumn).Tokens != null)
            {
                EditToken[] tokens = (this.OwningColumn as TokenEditorColumn).Tokens;

                for (int i = 0; i < tokens.Length; i++)
                {
                    EditToken token = tokens[i];
                    editor.Tokens.Add(token);
                }
            }

            editor.AutoSizeHeight = false;
            editor.CheckBoxesVisible = true;
            editor.DropDownButtonVisible = true;
            editor.PopupCloseButtonVisible = true;
            editor.ValidateTokenTextOnLostFocus = true;
            editor.EnterKeyValidatesToken = true;
            // A null cell Value is shown as an empty string.
            editor.Value = Convert.ToString(this.Value);
        }

        /// <summary>
        /// Example: "A,B", where only A maps to "Alpha", formats as "Alpha,B". Parts are not
        /// trimmed, so "A, B" looks up " B". Null, DBNull or non-string values format as an empty
        /// string. Cells outside a TokenEditorColumn keep the base formatting.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            object formattedValue = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            if (this.OwningColumn as TokenEditorColumn != null)
            {
                if (value != null && value != DBNull.Value)
                {
                    if (value is String)
                    {
                        List<String> strs = new List<String>();

                        String[] values = value.ToString().Split(new char[] { ',' }) ;
                        
                        for (int i = 0; i < values.Length; i++)
                        {
                            String token_value = values[i];
                            strs.Add((this.OwningColumn as TokenEditorColumn).GetFormatedValue(token_value));
                        }
                        formattedValue = String.Join(",", strs);
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                else
                {
                    return String.Empty;
                }
            }
            return formattedValue;
        }


    }
    [ToolboxItem(false), ComVisibleAttribute(false)]

    public class TokenEditorEditingControl : BindableTokenEditor, IDataGridViewEditingControl
    {
        /// <summary>
        /// -1 until the grid assigns the row being edited.
        /// </summary>
        int _rowindex=-1;
        DataGridView _gridview;
        Boolean _valueChanged;

        /// <summary>
        /// Non-string values passed to the setter are ignored and leave Value unchanged.
        /// </summary>
        public object EditingControlFormattedValue { get { return this.Value.ToString(); } set { if (value is String) { this.Value = (String)value; } } }
        public int EditingControlRowIndex { get { return _rowindex; } set { _rowindex = value; } }
        /// <summary>
        /// False, so a value change does not make the grid move or resize the editor.
        /// </summary>
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        public DataGridView EditingControlDataGridView { get { return _gridview; } set { _gridview = value; } }
        public bool EditingControlValueChanged { get { return _valueChanged; } set { _valueChanged =value; } }
        public Cursor EditingPanelCursor { get { return this.Cursor; } }
        public TokenEditorEditingControl()
            : base()
        {
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // PageUp through Down in the Keys enum spans paging, End, Home and the four arrow
            // keys; these always go to the editor. Other keys reach the editor only when the grid
            // does not claim them.
            Keys k = (key & Keys.KeyCode);
            if (k >= Keys.PageUp && k <= Keys.Down)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }
        /// <summary>
        /// Nothing to prepare; selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // A Value change flags the cell dirty so the grid commits the edit. This relies on
            // EditingControlDataGridView, which the grid sets while hosting the control.
            if (propertyName == "Value")
            {
                this.EditingControlValueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
