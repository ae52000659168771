// Stand-in for DevComponents.DotNetBar.CrumbBarItem of the DevComponents DotNetBar control library
// (not served by any registry): a crumb of a crumb bar; its sub-items are the crumbs below it, listed in its popup.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class CrumbBarItem : ButtonItem
    {
        /// <summary>
        /// The control that shows the crumb (its crumb bar), or null while it stands in no bar.
        /// </summary>
        public object ContainerControl { get; internal set; }

        public Cursor Cursor { get; set; }

        /// <summary>
        /// The popup menu of the crumb while it is open; the stand-in opens no popup window, so it stays null.
        /// </summary>
        public Control PopupControl { get; internal set; }

        /// <summary>
        /// Opens the crumb's popup: OnPopupOpen runs first and may cancel it.
        /// </summary>
        public void OpenPopup()
        {
            OnPopupOpen(new PopupOpenEventArgs());
        }

        protected virtual void OnPopupOpen(PopupOpenEventArgs e)
        {
        }
    }
}
