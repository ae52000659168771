/*
 * Lets a DataGridView cell hold a MacroValue and be edited with MacroEditorEditingControl.
 * InitializeEditingControl takes the grid's current editing control, styles it to blend into the
 * cell and loads the cell's value into it, while DetachEditingControl drops that reference again.
 * PositionEditingControl places the control with PositionEditingPanel and then
 * GetAdjustedEditingControlBounds, which insets it by one pixel and consults GetPreferredBounds.
 * Values are never turned into strings: GetFormattedValue hands back the MacroValue itself,
 * ParseFormattedValue keeps only MacroValue instances, and Paint draws text only at draw time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Cad.Cam.ToolingValue;

namespace ElnoRa.Data.Alridex.MacroEditor
{
    public class MacroEditorCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Holds the grid's editing control between InitializeEditingControl and
        /// DetachEditingControl; outside that window it is null.
        /// </summary>
        private MacroEditorEditingControl editingControl;

        public override Type EditType => typeof(MacroEditorEditingControl);
        /// <summary>
        /// Value and formatted value share one type, so the grid passes the MacroValue object
        /// through editing with no string conversion.
        /// </summary>
        public override Type ValueType => typeof(MacroValue);
        public override Type FormattedValueType => typeof(MacroValue);

        public override object DefaultNewRowValue
        {
            // New rows start with a null value, which is also the fallback
            // InitializeEditingControl gives the editor for an empty cell.
            get => null;
        }

        /// <summary>
        /// MacroEditorCell constructor
        /// </summary>
        public MacroEditorCell()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Set the editing control's alignment to match the cell's alignment.
            editingControl = this.DataGridView.EditingControl as MacroEditorEditingControl;
            // The cast relies on EditType having made the grid create a MacroEditorEditingControl.
            editingControl.TextAlign = TranslateAlignment(dataGridViewCellStyle.Alignment);

            // Configure the editing control's look for a better integration into the DataGridView.
            editingControl.BackgroundStyle.BorderColor = editingControl.TextBox.BackColor;
            editingControl.BackgroundStyle.BorderColor2 = editingControl.TextBox.BackColor;
            editingControl.BackgroundStyle.BackColor = editingControl.TextBox.BackColor;
            editingControl.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;

            // As DefaultNewRowValue is null, both branches give the editor null for an empty cell.
            // A value that is not a MacroValue makes the cast throw.
            editingControl.Value = this.Value == null ? (MacroValue)this.DefaultNewRowValue : (MacroValue)this.Value;
        }

        /// <summary>
        /// Détache le contrôle d'édition de sa cellule hôte.
        /// </summary>
        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
            // Clearing the field keeps the cell from holding a control the grid has already
            // detached.
            editingControl = null;
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // The base method positions the grid's editing panel and returns the bounds for the
            // control inside that panel.
            Rectangle cerr = PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            cerr = GetAdjustedEditingControlBounds(cerr, cellStyle);

            // Configure the editing control's bounds.
            DataGridView.EditingControl.Location = new Point(cerr.X, cerr.Y);
            DataGridView.EditingControl.Size = new Size(cerr.Width, cerr.Height);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Anything that is not a MacroValue, null included, is stored as null, so the cell
            // only ever holds a MacroValue or null.
            return formattedValue is MacroValue ? formattedValue : null;
        }


        /// <summary>
        /// Reproduit l'affichage initial (par défaut).
        /// </summary>
        /// <see cref="DataGridViewPaintParts "/>
        /// <see cref="DataGridViewCellPaintingEventArgs"/>
        protected override void Paint(System.Drawing.Graphics graphics, 
            Rectangle clipBounds, 
            Rectangle cellBounds, 
            int rowIndex,
            DataGridViewElementStates cellState, 
            object value, 
            object formattedValue, 
            string errorText,
            DataGridViewCellStyle cellStyle, 
            DataGridViewAdvancedBorderStyle advancedBorderStyle, 
            DataGridViewPaintParts paintParts)
        {
            // The base text-box paint draws a string, so the MacroValue is drawn through its
            // ToString, or as empty text when null.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue == null ? string.Empty : formattedValue.ToString(), errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// Gets the formatted value used when the cell needs editing.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellStyle"></param>
        /// <param name="valueTypeConverter"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            base.GetFormattedValue(new MacroValue(), rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            // The formatted value is the MacroValue itself; Paint draws its ToString, or an empty
            // string when the value is null.
            return value; 
        }

        private HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment alignment)
        {
            // Folds the nine content alignments into three, for example BottomCenter becomes
            // Center. Left alignments and NotSet fall through to Left.
            if (alignment == DataGridViewContentAlignment.TopRight || alignment == DataGridViewContentAlignment.MiddleRight || alignment == DataGridViewContentAlignment.BottomRight)
                return HorizontalAlignment.Right;

            if (alignment == DataGridViewContentAlignment.TopCenter || alignment == DataGridViewContentAlignment.MiddleCenter || alignment == DataGridViewContentAlignment.BottomCenter)
                return HorizontalAlignment.Center;

            return HorizontalAlignment.Left;
        }


        /// <summary>
        /// Retailor the cell editor dimensions according to its alignment and style.
        /// </summary>
        /// <param name="cerr"></param>
        /// <param name="cellStyle"></param>
        /// <returns></returns>
        private Rectangle GetAdjustedEditingControlBounds(Rectangle cerr, DataGridViewCellStyle cellStyle)
        {
            // Adjust the location and size to not overlap any grid borders.
            cerr.X += 1;
            // Example: cell bounds of 100 by 22 at (0,0) become 98 by 20 at (1,1). Math.Max keeps
            // width and height at zero or more for very small cells.
            cerr.Y += 1;
            cerr.Width = Math.Max(0, cerr.Width - 2);
            cerr.Height = Math.Max(0, cerr.Height - 2);

            // Only the height of the preferred bounds is used below.
            Rectangle preferredBounds = GetPreferredBounds(cerr);

            // With wrapping on, the control keeps the full inset height and top position.
            if (cellStyle.WrapMode != DataGridViewTriState.True)
            {
                // Vertical position depends on the cell's alignment.
                if (preferredBounds.Height < cerr.Height)
                {
                    // Top alignments and NotSet leave Y unchanged.
                    switch (cellStyle.Alignment)
                    {
                        case DataGridViewContentAlignment.MiddleLeft:
                        case DataGridViewContentAlignment.MiddleCenter:
                        case DataGridViewContentAlignment.MiddleRight:
                            cerr.Y += (cerr.Height - preferredBounds.Height) / 2;
                            break;
                        case DataGridViewContentAlignment.BottomLeft:
                        case DataGridViewContentAlignment.BottomCenter:
                        case DataGridViewContentAlignment.BottomRight:
                            cerr.Y += cerr.Height - preferredBounds.Height;
                            break;
                    }
                }
                // Height is never below one pixel.
                cerr.Height = Math.Max(1, preferredBounds.Height);
            }
            // Width is kept at least one pixel even when the inset shrank it to zero.
            cerr.Width = Math.Max(1, cerr.Width);
            return cerr;
        }

       private Rectangle GetPreferredBounds(Rectangle bounds)
        {
            // The cast throws unless the cell sits in a MacroEditorColumn.
            MacroEditorColumn column = (MacroEditorColumn)OwningColumn;
                // Narrows the width by the column's divider width and moves the origin to (1,1).
                // The height is left as passed in.
                bounds.Width -= column.DividerWidth;
                bounds.Location = new Point(1, 1) ;
                return bounds;
        }
    }
}
