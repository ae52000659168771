// Stand-in for DevComponents.DotNetBar.ComboBoxItem of the DevComponents DotNetBar control library
// (not served by any registry): a combo box item of a bar or ribbon; it keeps its list in the Windows
// Forms combo box that it shows.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ComboBoxItem : BaseItem
    {
        private readonly Controls.ComboBoxEx _combo = new Controls.ComboBoxEx();

        public ComboBoxItem()
        {
            _combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
        }

        /// <summary>An item with the given name and text.</summary>
        public ComboBoxItem(string sItemName, string ItemText) : this()
        {
            Name = sItemName;
            Text = ItemText;
        }

        public event EventHandler SelectedIndexChanged;

        /// <summary>The combo box the item shows (its list, its value and display members).</summary>
        public Controls.ComboBoxEx ComboBoxEx => _combo;

        public ComboBox.ObjectCollection Items => _combo.Items;

        public object SelectedItem
        {
            get { return _combo.SelectedItem; }
            set { _combo.SelectedItem = value; }
        }

        public int SelectedIndex
        {
            get { return _combo.SelectedIndex; }
            set { _combo.SelectedIndex = value; }
        }

        public int ComboWidth
        {
            get { return _combo.Width; }
            set { _combo.Width = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get { return _combo.DropDownStyle; }
            set { _combo.DropDownStyle = value; }
        }

        public string DisplayMember
        {
            get { return _combo.DisplayMember; }
            set { _combo.DisplayMember = value; }
        }

        public int DropDownHeight
        {
            get { return _combo.DropDownHeight; }
            set { _combo.DropDownHeight = value; }
        }

        public int ItemHeight
        {
            get { return _combo.ItemHeight; }
            set { _combo.ItemHeight = value; }
        }
    }
}
