// Stand-in for DevComponents.DotNetBar.QatCustomizeDialogEventArgs of the DevComponents DotNetBar control
// library (not served by any registry): what a handler gets before a ribbon's quick access toolbar
// customise dialog opens; setting Cancel keeps the dialog from opening.
using System;

namespace DevComponents.DotNetBar
{
    public class QatCustomizeDialogEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
