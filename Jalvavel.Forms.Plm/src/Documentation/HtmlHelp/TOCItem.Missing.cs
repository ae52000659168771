// TOCItem: one entry of a compiled help file's table of contents (its local topic URL); in no part, written from its callers (TocEventArgs, ctlChmViewer, TocTree).
namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp
{
    public class TOCItem
    {
        public string Local { get; set; }
    }
}
