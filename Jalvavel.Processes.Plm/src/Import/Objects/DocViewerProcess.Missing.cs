using System;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    // The piece of DocViewerProcess that builds the documents to print (CreateDocToPrint) did not come with the commit.
    public partial class DocViewerProcess
    {
        private void CreateDocToPrint() => throw new NotSupportedException("DocViewerProcess.CreateDocToPrint: its body did not come with the commit");
    }
}
