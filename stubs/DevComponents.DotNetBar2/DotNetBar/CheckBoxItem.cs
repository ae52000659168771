// Stand-in for DevComponents.DotNetBar.CheckBoxItem of the DevComponents DotNetBar control library
// (not served by any registry): a check box (or radio button) item of a bar or menu; a change of Checked raises CheckedChanged.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class CheckBoxItem : BaseItem
    {
        private bool _checked;

        public event CheckBoxChangeEventHandler CheckedChanged;

        public eCheckBoxStyle CheckBoxStyle { get; set; }

        /// <summary>The keys that activate the item (kept; no key is dispatched here).</summary>
        public System.Collections.Generic.List<eShortcut> Shortcuts { get; } = new System.Collections.Generic.List<eShortcut>();

        /// <summary>Whether the item shows its Text beside the check box.</summary>
        public bool TextVisible { get; set; } = true;

        /// <summary>The images shown for the checked and unchecked states (kept).</summary>
        public System.Drawing.Image CheckBoxImageChecked { get; set; }

        public System.Drawing.Image CheckBoxImageUnChecked { get; set; }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(value, this, eEventSource.Code));
            }
        }

        public CheckState CheckState
        {
            get { return _checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value != CheckState.Unchecked; }
        }
    }
}
