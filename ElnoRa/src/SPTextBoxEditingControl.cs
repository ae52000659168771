/*
 * Supplies the in-cell editor for DataGridViewSPTextBoxCell by implementing
 * IDataGridViewEditingControl on SPTextBox. The grid sets EditingControlDataGridView and the row
 * index, then calls ApplyCellStyleToEditingControl and PrepareEditingControlForEdit. Each text
 * change sets valueChanged and tells the grid the current cell is dirty.
 * EditingControlWantsInputKey decides which navigation keys the text box keeps instead of letting
 * the grid move the current cell. Alignment masks built once in the static constructor serve both
 * the alignment mapping and the repositioning rule.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxItem(false), ComVisible(false)]
    public class SPTextBoxEditingControl : SPTextBox, IDataGridViewEditingControl
    {
     
        private DataGridView dataGridView;
        /// <summary>
        /// Set by each text change and read by the grid through EditingControlValueChanged; while
        /// it is true, PageUp and PageDown stay in the editor.
        /// </summary>
        private bool valueChanged;
        private int rowIndex;
        private bool repositionOnValueChange;
        /// <summary>
        /// Each mask combines the three top, right or center alignments, so a bitwise AND with a
        /// cell alignment tests whether it belongs to that group.
        /// </summary>
        private static readonly DataGridViewContentAlignment anyTop;
        private static readonly DataGridViewContentAlignment anyRight;
        private static readonly DataGridViewContentAlignment anyCenter;
        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        { get { return Cursors.Default; } }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts.Formatting); }
            // The direct cast throws InvalidCastException for any non-string formatted value.
            set { Text = (string)value; }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return repositionOnValueChange; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SPTextBoxEditingControl() : base()
        {
            // Keeps the editor out of the tab order while the grid hosts it.
            this.TabStop = false;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            base.AllowManualBackColor = true;
            // A back colour with transparency is made opaque while keeping its RGB, e.g. ARGB
            // (128, 200, 0, 0) becomes (255, 200, 0, 0), and the grid's editing panel gets the
            // same colour.
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                Color color = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                BackColor = color;
                this.dataGridView.EditingPanel.BackColor = color;
            }
            else
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }

            ForeColor = dataGridViewCellStyle.ForeColor;

            // WordWrap is set only when the wrap mode is True; other modes leave its current
            // value.
            if (dataGridViewCellStyle.WrapMode == DataGridViewTriState.True)
                WordWrap = true;
            TextAlign = ConvertAlignment(dataGridViewCellStyle.Alignment);

            // CONFIGURATION SOURCE MS : Important
            this.repositionOnValueChange = (dataGridViewCellStyle.WrapMode == DataGridViewTriState.True) && ((dataGridViewCellStyle.Alignment & anyTop) == 0);
        }

        /// <summary>
        /// With selectAll true the whole text is selected; otherwise the caret is placed after the
        /// last character.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                SelectAll();
            else
                SelectionStart = Text.Length;
        }

        /// <summary>
        /// Returning true keeps the key in the editor; every case that breaks falls through to the
        /// negation of dataGridViewWantsInputKey, so the grid keeps any key it asks for.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are stripped, so Shift+Left is matched as Left.
            Keys key1 = key & Keys.KeyCode;

            switch (key1)
            {
                case Keys.Up:
                    // Up stays in the editor only when the text contains the string from
                    // cp.eab(181) and the selection end is at or after its first occurrence.
                    if (Text.IndexOf(cp.eab(181)) < 0 || this.SelectionStart + this.SelectionLength < Text.IndexOf(cp.eab(181)))
                        break;
                    return true;


                case Keys.Down:
                    // Down stays in the editor only when that same string occurs at or after the
                    // selection end.
                    int n = SelectionStart + SelectionLength;
                    if (Text.IndexOf(cp.eab(181), n) == -1)
                        break;
                    return true;


                case Keys.Left:
                    // Left stays while there is a selection or the caret can still move; for
                    // right-to-left text the caret check compares against Text.Length instead of
                    // 0.
                    if ((RightToLeft == RightToLeft.No && (SelectionLength > 0 || SelectionStart > 0)) ||
                            (RightToLeft == RightToLeft.Yes && (SelectionLength > 0 || SelectionStart != Text.Length)))
                        return true;
                    break;

                case Keys.Right:
                    // Right mirrors Left: left-to-right checks the caret against Text.Length,
                    // right-to-left against 0.
                    if ((RightToLeft == RightToLeft.No && (SelectionLength > 0 || SelectionStart != Text.Length)) ||
                            (RightToLeft == RightToLeft.Yes && (SelectionLength > 0 || SelectionStart != 0)))
                        return true;
                    break;


                case Keys.Next:
                case Keys.Prior:
                    // Next and Prior are PageDown and PageUp; the editor keeps them only after the
                    // text has changed.
                    if (this.valueChanged)
                        return true;
                    break;

                case Keys.Delete:
                    // Delete stays when there is a selection or a character after the caret.
                    if (SelectionLength > 0 || SelectionStart < Text.Length)
                        return true;
                    break;


                case Keys.Home:
                case Keys.End:
                    // Home and End stay unless the whole text is selected; on empty text both
                    // lengths are 0, so the grid gets them.
                    if (this.SelectionLength != Text.Length)
                        return true;
                    break;

                case Keys.Enter:
                    {
                        // Only Shift+Enter, with no Control or Alt, is kept, and only on a
                        // multiline box that accepts returns.
                        if ((key & (Keys.Control | Keys.Shift | Keys.Alt)) == Keys.Shift)
                            if ((Multiline == true) && (AcceptsReturn == true))
                                return true;
                        break;
                    }

            }

            return !dataGridViewWantsInputKey;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyValueChanged();
        }

        private void NotifyValueChanged()
        {
            this.valueChanged = true;
            // Needs EditingControlDataGridView to have been set by the grid before any text
            // change.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// Right takes precedence over center: MiddleRight gives Right, BottomCenter gives Center,
        /// and NotSet or any left alignment gives Left.
        /// </summary>
        private static HorizontalAlignment ConvertAlignment(DataGridViewContentAlignment alignment)
        {
            if ((alignment & anyRight) != DataGridViewContentAlignment.NotSet)
                return HorizontalAlignment.Right;
            if ((alignment & anyCenter) != DataGridViewContentAlignment.NotSet)
                return HorizontalAlignment.Center;
            return HorizontalAlignment.Left;
        }

        static SPTextBoxEditingControl()
        {
            anyTop = DataGridViewContentAlignment.TopLeft | DataGridViewContentAlignment.TopCenter | DataGridViewContentAlignment.TopRight;
            anyRight = DataGridViewContentAlignment.TopRight | DataGridViewContentAlignment.MiddleRight | DataGridViewContentAlignment.BottomRight;
            anyCenter = DataGridViewContentAlignment.TopCenter | DataGridViewContentAlignment.MiddleCenter | DataGridViewContentAlignment.BottomCenter;
        }
    }
}
