namespace Jalvavel.Interfaces.Bit.DprExport
{
    using Processes.Api.Model.Link;
    using Processes.Base.Link;
    using System;

    public partial class Export
    {
        /// <summary>
        /// The export's run came with no piece: it hands the parts to a drafter DPR file creator (the handlers of its
        /// ProgressChanged and Aborted events are in Export.cs), a class that no part holds.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            throw new NotSupportedException();
        }
    }
}
