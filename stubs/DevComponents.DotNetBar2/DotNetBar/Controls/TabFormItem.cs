// Stand-in for DevComponents.DotNetBar.Controls.TabFormItem of the DevComponents DotNetBar control
// library (not served by any registry): one tab of a TabFormControl; checking it selects it and
// shows its Panel.
namespace DevComponents.DotNetBar.Controls
{
    public class TabFormItem : BaseItem
    {
        private bool _checked;

        internal TabFormControl Owner { get; set; }

        public bool CloseButtonVisible { get; set; } = true;

        public TabFormPanel Panel { get; set; }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (value && Owner != null)
                    Owner.SelectedTab = this;
                else
                    _checked = value;
            }
        }

        internal void SetChecked(bool value)
        {
            _checked = value;
        }
    }
}
