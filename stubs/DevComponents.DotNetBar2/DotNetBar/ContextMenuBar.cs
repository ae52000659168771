// Stand-in for DevComponents.DotNetBar.ContextMenuBar of the DevComponents DotNetBar control library
// (not served by any registry): the bar that holds the context menus of other controls and tells which menu goes with which control.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ContextMenuBar : Bar
    {
        private readonly Dictionary<Control, BaseItem> _menus = new Dictionary<Control, BaseItem>();

        public void SetContextMenuEx(Control control, BaseItem menu)
        {
            if (menu == null)
                _menus.Remove(control);
            else
                _menus[control] = menu;
        }

        public BaseItem GetContextMenuEx(Control control)
        {
            BaseItem menu;
            return _menus.TryGetValue(control, out menu) ? menu : null;
        }
    }
}
