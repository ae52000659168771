// The tool-path screen's view of an NC file's program (053's FormToolPath docks it beside the preview); in no part,
// written from its callers: it holds the file it is given; no piece shows how it lists the file, so opening throws.
using System;
using ElnoRa.ToolPath.File;
using ValvoNia.UI;

namespace ElnoRa.ToolPath
{
    public class ToolPathFileControl : SpUserControl
    {
        public ToolPathFile File { get; private set; }

        public void OpenFile(ToolPathFile file)
        {
            File = file;
            throw new NotImplementedException("ToolPathFileControl.OpenFile: no piece shows how the program is listed");
        }
    }
}
