// TocEventArgs: the table-of-contents entry a TocTree selection reports; in no part, written from its callers (TocTree, ctlChmViewer, TocSelectedEventHandler).
using System;

namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp.UIComponents
{
    public class TocEventArgs : EventArgs
    {
        public TocEventArgs(TOCItem item)
        {
            Item = item;
        }

        public TOCItem Item { get; private set; }
    }
}
