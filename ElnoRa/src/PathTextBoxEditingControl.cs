using System;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace ElnoRa
{
    [System.ComponentModel.ToolboxItem(false),System.Runtime.InteropServices.ComVisible(false)]
    public class PathTextBoxEditingControl : PathTextBox, IDataGridViewEditingControl
    {
        // Change the value of the EditingControlValueChanged property
        // on the hosting cell when the text changes.
        bool valueChanged = false;
        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }

        }
        /// <summary>
        /// Alignment values are bit flags, so a cell alignment is tested against these groups with
        /// a bitwise AND; a nonzero result means the alignment belongs to the group.
        /// </summary>
        private static readonly DataGridViewContentAlignment anyTop =
            DataGridViewContentAlignment.TopLeft |
            DataGridViewContentAlignment.TopCenter |
            DataGridViewContentAlignment.TopRight;

        private static readonly DataGridViewContentAlignment anyRight = 
            DataGridViewContentAlignment.TopRight | 
            DataGridViewContentAlignment.MiddleRight | 
            DataGridViewContentAlignment.BottomRight;

        private static readonly DataGridViewContentAlignment anyCenter =
            DataGridViewContentAlignment.TopCenter |
            DataGridViewContentAlignment.MiddleCenter | 
            DataGridViewContentAlignment.BottomCenter;

        /// <summary>
        /// Guards DoTrad so the translation is applied only once for the life of this control.
        /// </summary>
        private bool m_Translated = false;
        
        static PathTextBoxEditingControl()
        {
        }

        /// <summary>
        /// The grid moves focus into the editor itself, so the control stays out of the form's tab
        /// order.
        /// </summary>
        public PathTextBoxEditingControl()
        { 
            // By default, the TabStop property is inherited from Control.   
            this.TabStop = false; 
        }
        public System.Windows.Forms.Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.Default;
            }
        }
        /// <summary>
        /// Returns the cell value that is associated with the hosted editing control.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The formatted value is always the raw text, whatever the context, so no parse or
            // format step happens here.
            return Text;
        }

        /// <summary>
        /// Changes the look of the control to match the given cell style.
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The hosted control sits inside the cell's own border, so its border is hidden to
            // avoid drawing a second frame.
            this.BackgroundStyle.BorderColor = Color.Transparent;
            this.Font = dataGridViewCellStyle.Font;
            Color backColor = dataGridViewCellStyle.BackColor;
            // A back color with alpha below 255 is forced opaque, for example an alpha of 128
            // becomes 255 with the same red, green and blue. The editing panel gets the same color
            // so no gap shows around the control.
            if (backColor.A < 255)
            {
                // The control does not
                // support transparent backgrounds.
                Color opaqueBackColor = System.Drawing.Color.FromArgb(255,
                    dataGridViewCellStyle.BackColor);
                this.BackColor = opaqueBackColor;
                // This needs EditingControlDataGridView to be set before the style is applied; it
                // is only reached when the cell color is partly transparent.
                this.EditingControlDataGridView.EditingPanel.BackColor = opaqueBackColor;
            }
            else
                this.BackColor = dataGridViewCellStyle.BackColor;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.TextAlign = TranslateAlignment(dataGridViewCellStyle.Alignment);
            // The grid is asked to reposition the editor on each value change only when text wraps
            // and the alignment is not top-anchored, because the text block then grows from the
            // middle or bottom.
            this.m_bRepositionEditingControlOnValueChange = (dataGridViewCellStyle.WrapMode == DataGridViewTriState.True &&
                (dataGridViewCellStyle.Alignment & anyTop) == 0);
        }

        private static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment align)
        {
            // Right is checked before center, so the first matching group wins; anything not right
            // or center falls back to left.
            if ((align & anyRight) != 0)
                return HorizontalAlignment.Right;
            else if ((align & anyCenter) != 0)
                return HorizontalAlignment.Center;
            return HorizontalAlignment.Left;
        }
        /// <summary>
        /// The DataGridView calls the PrepareEditingControlForEdit method 
        /// before it puts the cell into edit mode.
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // When selectAll is false the caret goes to the end of the text, which is length zero
            // for empty text.
            if (selectAll) 
            {
                // Select all the text
                this.SelectAll();
            } 
            else 
            {
                // Do not select all the text, but
                // position the caret at the end of the text
                this.SelectionStart = this.Text.Length;
            }
        }

        private int rowIndex =-1;
        /// <summary>
        /// Check for the keys we care about. Certain keyboard keys,
        /// such as the arrow keys,13 <Return> 27 <Esc>
        /// 
        /// <see cref="https://docs.microsoft.com/en-us/windows/win32/inputdev/virtual-key-codes?redirectedfrom=MSDN"/>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the PathTextBoxEditingControl handle keys that are not recognized by the 
            // DataGridView.
            Keys keyCode = key & Keys.KeyCode;
            // Returning true keeps the key in this control; returning false hands it to the grid.
            // Unlisted keys and the cases that break fall through to the inverse of the grid's own
            // wish.
            switch (keyCode)
            {
                // Enter always goes to the grid, so it ends the edit and moves rows instead of
                // inserting a line break.
                case Keys.Return:
                    // Let the DataGridView handle <Enter> key presses that would 
                    // cause a new line to be added
                    return false;
                case Keys.Prior:
                case Keys.Next:
                    // Page Up and Page Down stay in the control only once the text has been
                    // edited; otherwise the grid decides.
                    if (valueChanged)
                    {
                        // Let the DataGridView handle the keys if the  
                        // cell value has changed.
                        return true;
                    }
                    break;
                case Keys.End:
                case Keys.Home:
                    // Let the DataGridView handle the Home and End keys if the 
                    // carret is at the text limit
                    if (this.SelectionLength != this.Text.Length)
                    {
                        return true;
                    }
                    break;
                case Keys.Left:
                    // Let the DataGridView handle the left key if the caret 
                    // is at the beginning of the text and the beginning of 
                    // the text is not selected.
                    if (this.RightToLeft == RightToLeft.No &&
                        (this.SelectionLength != 0 || this.SelectionStart != 0))
                    {
                        return true;
                    }
                    else if (this.RightToLeft == RightToLeft.Yes &&
                           (this.SelectionLength != 0 || this.SelectionStart != this.Text.Length))
                    {
                        return true;
                    }
                    break;
                case Keys.Up:
                    // Let the DataGridView handle the up key if it's the start
                    // of the multi-line text and the beginning of the text
                    // is not selected.
                    if (this.Text.IndexOf(Environment.NewLine)>=0 && this.SelectionStart + this.SelectionLength > this.Text.IndexOf(Environment.NewLine))
                    {
                        return true;
                    }
                    break;
                case Keys.Right:
                    // Let the DataGridView handle the right key if the caret is at the end 
                    // of the text and the end of the text is not selected.
                    if (this.RightToLeft == RightToLeft.No &&
                        (this.SelectionLength != 0 || this.SelectionStart != this.Text.Length))
                    {
                        return true;
                    }
                    else if (this.RightToLeft == RightToLeft.Yes &&
                          (this.SelectionLength != 0 || this.SelectionStart != 0))
                    {
                        return true;
                    }
                    break;
                case Keys.Down:
                    // Let the DataGridView handle the right key if the multi-line text has no 
                    // more lines beneath.
                    int physicalEndSelect = (this.SelectionStart + this.SelectionLength);
                    // The control keeps Down while a line break still follows the selection end,
                    // meaning there is a line below to move to.
                    if ( this.Text.IndexOf(Environment.NewLine, physicalEndSelect)!=-1)
                    {
                        return true;
                    }
                    break;
                case Keys.Delete:
                    // Let the DataGridView handle the Delete key if something is selected.
                    if (this.SelectionLength > 0 || this.SelectionStart < Text.Length)
                    {
                        return true;
                    }
                    break;
            }
            return !dataGridViewWantsInputKey;
        }
        /// <summary>
        /// Update the flags because language has changed.
        /// </summary>
        internal void DoTrad()
        {
            if (!m_Translated)
            {
                ((ICustomTradItem)this).DoTrad();
                m_Translated = true;
            }
        }

        /// <summary>
        /// Notify the DataGridView that the contents of the cell have 
        /// changed.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // This marks the value as changed, which affects how Page Up and Page Down are routed.
            // The grid must already be set, or the notify call will fail.
            valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        private bool m_bRepositionEditingControlOnValueChange = false;
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return m_bRepositionEditingControlOnValueChange;
            }
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return datagridview;
            }
            set
            {
                datagridview = value;
            }
        }
        private System.Windows.Forms.DataGridView datagridview;
        public object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // The cast throws if a non-string value is assigned; a null becomes empty text.
                Text = (string)value;
            }
        }
    }
}
