/*
 * DotNetBar grid cell editor that shows a CircularProgress spinner driven by a boolean cell value.
 * The grid hands over the cell through InitializeContext. The cell value is converted to bool,
 * which switches both Visible and IsRunning, and EditorValue reports the last bool applied.
 * BeginEdit, CancelEdit and EndEdit all return false. Rendering is passed back to the cell, and
 * mouse and key events go to the control's own handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace ElnoRa
{
    [ToolboxItem(false)]
    public class GridCircularProgressEditControl : CircularProgress, IGridCellEditControl
    {
        private bool editorValueChanged;
        private bool suspendUpdate;
        private GridCell editorCell;
        private EditorPanel editorPanel;
        private StretchBehavior stretchBehavior = StretchBehavior.Both;
        private Bitmap editorCellBitmap;	// hold bitmap reference returned for cell editing
        /// <summary>
        /// Last value that converted cleanly. Reported as EditorValue instead of the control's
        /// Visible property.
        /// </summary>
        private bool isVisible = true;



        public bool CanInterrupt
        {
            get { return true; }
        }

        // Summary:
        //     Gets edit mode that cell should use for this editor control.
        public CellEditMode CellEditMode
        {
            get { return CellEditMode.InPlace; }
        }

        public GridCell EditorCell
        {
            get { return editorCell; }
            set { editorCell = value; }
        }

        public Bitmap EditorCellBitmap
        {
            get { return editorCellBitmap; }
            set
            {
                // The previous bitmap is disposed on replacement, so this control owns whatever
                // bitmap is assigned.
                if (editorCellBitmap != null)
                    editorCellBitmap.Dispose();
                editorCellBitmap = value;
            }
        }

        public string EditorFormattedValue
        {
            // Returns the control's Text, not the bool held in EditorValue.
            get { return Text; }
        }

        public EditorPanel EditorPanel
        {
            get { return editorPanel; }
            set { editorPanel = value; }
        }

        public object EditorValue
        {
            get { return isVisible; }
            set { SetEditorValue(value); }
        }

        public virtual bool EditorValueChanged
        {
            get { return editorValueChanged; }
            set
            {
                // Only a change to true marks the cell dirty, and editorCell must already be set
                // or the call fails on null.
                if (editorValueChanged != value)
                {
                    editorValueChanged = value;
                    if (value)
                        editorCell.SetEditorDirty(this);
                }
            }
        }

        public Type EditorValueType
        {
            get
            {
                return typeof(bool);
            }
        }

        public virtual StretchBehavior StretchBehavior
        {
            get
            {
                return stretchBehavior;
            }
            set
            {
                stretchBehavior = value;
            }
        }

        public bool SuspendUpdate
        {
            get { return suspendUpdate; }
            set { suspendUpdate = value; }
        }

        public virtual ValueChangeBehavior ValueChangeBehavior
        {
            get
            {
                return ValueChangeBehavior.InvalidateRender;
            }
        }

        public void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            this.editorCell = cell;
            // Fields are written directly, bypassing EditorValueChanged, so loading the cell's
            // value never calls SetEditorDirty and the flag ends up false.
            this.editorValueChanged = true;
            // A read-only cell shows the spinner but disables the control.
            this.Enabled = !cell.IsReadOnly;
            this.SetEditorValue(cell.Value);
            this.editorValueChanged = false;
        }

        public bool BeginEdit(bool selectAll)
        {
            return false;
        }

        public bool CancelEdit()
        {
            return false;
        }

        public bool EndEdit()
        {
            return false;
        }

        public virtual void CellRender(Graphics g)
        {	// delegate to GridCell...
            this.editorCell.CellRender(this, g);
        }

        public Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize)
        {
            // Always asks for 20 by 20 pixels, whatever the constraint size or style.
            return new Size(20, 20);
        }

        public virtual void OnCellMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        public virtual void OnCellMouseEnter(EventArgs e)
        {
            OnMouseEnter(e);
        }

        public virtual void OnCellMouseLeave(EventArgs e)
        {
            OnMouseLeave(e);
        }

        public virtual void OnCellMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        public virtual void OnCellMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public virtual void CellKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        public virtual bool WantsInputKey(System.Windows.Forms.Keys key, bool gridWantsKey)
        {
            // The editor takes a key only when the grid does not want it.
            return !gridWantsKey;
        }

        private void SetEditorValue(Object value)
        {
            bool becomeVisible = false;
            try
            {
                // Convert.ToBoolean turns null into false, nonzero numbers into true, and parses
                // "true" or "false". Any other string, such as "yes", throws, the empty catch
                // swallows it, and the spinner and isVisible stay unchanged.
                becomeVisible = System.Convert.ToBoolean(value);
                this.Visible = becomeVisible;
                this.IsRunning = becomeVisible;

                // Updated only after both Visible and IsRunning were set, so it mirrors the last
                // state actually applied.
                this.isVisible = becomeVisible;
            }
            catch
            {
            }
        }
    }
}
