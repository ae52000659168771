/*
 * Shows a fixed list of profile types, each with an image, in a combo box that serves as a
 * DataGridView cell editor. FillCombo loads the collection, with or without its null entry
 * depending on NullValue, and scales each image to the current DPI. It then binds one ComboItem
 * per profile text and selects the first item. The Value and EditingControlFormattedValue
 * properties map the grid's string to and from the item Tag. Once a grid is assigned, each
 * selection change marks the current cell dirty.
 */
using Core = ValvoNia;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SPProfileCategoryEditingControl : SpComboBox, IDataGridViewEditingControl
    {
        /// <summary>
        /// Supplies the DPI scaling used for item height, the whole control and every image size.
        /// </summary>
        private DpiManager _mgr = DpiManager.GetDefault();
        /// <summary>
        /// Decides whether FillCombo loads the collection that includes a null entry.
        /// </summary>
        private bool _nullValue;
        private ProfileTypeCollection _source;
        /// <summary>
        /// Stays null until the grid assigns itself. While it is null, Value reads as an empty
        /// string, the setter searches for an empty Tag, and selection changes are not reported.
        /// </summary>
        private DataGridView _gridView;
        /// <summary>
        /// Raised by OnSelectedValueChanged and exposed to the grid through
        /// EditingControlValueChanged.
        /// </summary>
        private bool _valueChanged2;
        private int _rowIndex;
        [Browsable(true)]
        [Category("Fabrikam")]
        [Description("Sélection de la valeur null possible.")]
        [DefaultValue(false)]
        public bool NullValue
        {
            get { return _nullValue; }
            set
            {
                // Rebuilds only on a real change, because FillCombo replaces the data source and
                // moves the selection back to the first item.
                if (_nullValue != value)
                {
                    _nullValue = value;
                    this.FillCombo();
                }
            }
        }

        public string Value
        {
            get
            {
                // SelectedValue is the selected item's Tag, because ValueMember is "Tag". Every
                // Tag holds the profile text.
                if (_gridView != null && base.SelectedItem != null)
                {
                    return SelectedValue.ToString();
                }
                return "";
            }
            set
            {
                string val = value;
                // Without a grid, or for a null value, the target becomes an empty Tag. If no
                // item's Tag matches the target, the current selection is left unchanged.
                if (_gridView == null || value == null)
                {
                    val = string.Empty;
                }
                // The cast depends on FillCombo having bound a BindingList<ComboItem>.
                foreach (ComboItem item in (BindingList<ComboItem>)this.DataSource)
                {
                    if ((string)item.Tag == val)
                    {
                        base.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                // Values that are not strings are ignored, and the selection is kept.
                if (value is string)
                {
                    this.Value = (string)value;
                }
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return this._rowIndex;
            }
            set
            {
                this._rowIndex = value;
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return this._gridView;
            }
            set
            {
                this._gridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return this._valueChanged2;
            }
            set
            {
                this._valueChanged2 = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public SPProfileCategoryEditingControl()
        {
            Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // The 24-pixel row height is scaled by the vertical DPI factor.
            ItemHeight = _mgr.GetY(24);
            AutoSize = false;
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            FormattingEnabled = true;
            Name = "cbNameDataGrid";
            Dock = System.Windows.Forms.DockStyle.Fill;
            Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            FontManager.Mode = FontSizeMode.Apply6Interval;
            FontManager.SizableHeight = 28;

            // Scales the whole control by both DPI factors after its properties are set.
            base.Scale(new SizeF((float)_mgr.XFactor, (float)_mgr.YFactor));

            // Fills the list at construction, so the items exist before the grid pushes a value.
            this.FillCombo();
        }

        private void FillCombo()
        {
            if (_nullValue)
            {
                _source = ProfileTypeCollection.GetAllWithNullValue();
            }
            else
            {
                _source = ProfileTypeCollection.GetAll();
            }
            // Keyed by profile text, so two profile types with the same Text make Add throw.
            var dfImg = new Dictionary<string, Image>();
            foreach (ProfileType t in _source)
            {
                // A type without an image keeps a null entry, and its item is bound with no image.
                Image img = t.Image24x20;
                if (t.Image24x20 != null)
                {
                    // The image is resampled only when the DPI-scaled size differs from its own
                    // size. At a scale factor of 1 the original image is reused.
                    var sizeImg = _mgr.Get(t.Image24x20.Size);
                    if (sizeImg != t.Image24x20.Size)
                    {
                        img = Core.Base.Extensions.ImageExtensions.ResizeImage(t.Image24x20, sizeImg);
                    }
                }
                dfImg.Add(t.Text, img);
            }

            var dst = new System.ComponentModel.BindingList<ComboItem>();
            // If this placeholder's Tag is null, the first item replaces it. Dictionary keys are
            // never null, so no later item replaces it again, and the first item ends up selected.
            ComboItem last = new ComboItem("");



            foreach (var kv in dfImg)
            {
                // Value, Tag and Text all carry the profile text. Tag is the field matched by the
                // Value property.
                var item = new ComboItem("");
                item.Value = kv.Key;
                item.Image = kv.Value;
                item.Tag = kv.Key;
                item.Text = kv.Key;

                if (last.Tag == null)
                {
                    last = item;
                }
                dst.Add(item);
            }
            // The display and value members are set before DataSource, so the binding uses them
            // from the start.
            this.DisplayMember = "Text";
            this.ValueMember = "Tag";
            this.DataSource = dst;
            this.CreateControl();
            this.SelectedItem = last;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off, so Shift+Down still counts as Down.
            Keys val2 = key & Keys.KeyCode;
            // PageUp through Down covers PageUp, PageDown, End, Home and the four arrow keys. The
            // combo always keeps these for its list. Any other key goes to the combo only when the
            // grid does not claim it.
            if (val2 >= Keys.PageUp && val2 <= Keys.Down)
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }
        /// <summary>
        /// There is nothing to prepare, and selectAll has no effect on a drop-down list.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            // Changes made before a grid is attached, such as the selection set by FillCombo,
            // neither set the flag nor raise SelectedValueChanged.
            if (_gridView != null)
            {
                this._valueChanged2 = true;
                // Tells the grid that the cell holds an uncommitted edit, so it commits the value
                // later.
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
                base.OnSelectedValueChanged(e);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Reads the item from the bound list by the index being drawn.
            ComboItem item = ((BindingList<ComboItem>)this.DataSource)[e.Index];
            var o = item.Text;
            // Text is cleared while the base class draws and restored afterwards, so the base
            // drawing sees no text for this item.
            item.Text = null;
            base.OnDrawItem(e);
            item.Text = o;
        }

    }

}
