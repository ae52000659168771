// The tool-path screen's drawing of an NC file (053's FormToolPath); in no part, written from its callers: it holds
// its options and the program view it follows and offers InfoChanged, which the drawing raises; no piece shows how it draws or centres the
// path, so opening and centring throw.
using System;
using System.ComponentModel;
using ElnoRa.ToolPath.File;
using ValvoNia.UI;

namespace ElnoRa.ToolPath
{
    public class ToolPathFilePreviewControl : SpUserControl, ISupportInitialize
    {
        public event ToolPathInfoEventHandler InfoChanged;

        public ToolPathOptions Options { get; set; }

        public ToolPathFileControl ToolPathFileControl { get; set; }

        public ToolPathFile File { get; private set; }

        public void OpenFile(ToolPathFile file)
        {
            File = file;
            throw new NotImplementedException("ToolPathFilePreviewControl.OpenFile: no piece shows how the path is drawn");
        }

        public void Centrer()
        {
            throw new NotImplementedException("ToolPathFilePreviewControl.Centrer: no piece shows how the view is centred");
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
