/*
 * Event data for Post: the link's post executable, post name and code page, plus Handled, which a
 * subscriber sets to tell the sender the step was done.
 */
using System;
using ValvoNia.Base.Enums;

#nullable disable
namespace Jalvavel.Processes.Plm.Cnc;

public class PostEventArgs : EventArgs
{
    public string PostExe { get; private set; }

    public string PostName { get; private set; }

    public bool Handled { get; set; }

    public CodePage CodePage { get; set; }

    public PostEventArgs(string postExe, string postName, CodePage codePage)
    {
        this.PostExe = postExe;
        this.PostName = postName;
        this.CodePage = codePage;
    }
}
