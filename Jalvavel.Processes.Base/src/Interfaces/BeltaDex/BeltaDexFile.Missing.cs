using System;
using ValvoNia.Base;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    /// <summary>
    /// A BeltaDex drawing file (a path, or the ERP's text that the process writes to a temporary file), converted with
    /// the process's options and the part's details into the CAM program appended to the temporary CAM file. Written
    /// from its caller, BeltaDexFileProcess.OnRun; no piece holds it.
    /// </summary>
    public class BeltaDexFile
    {
        private readonly string filePath;
        private readonly BeltaDexFileProcessOptions options;
        private readonly BeltaDexFileProcessPartOptions partOptions;

        /// <summary>
        /// The converter's log messages and errors (the process forwards them to its log).
        /// </summary>
        public event MessageEventHandler OnMessage;

        public BeltaDexFile(string filePath, BeltaDexFileProcessOptions options, BeltaDexFileProcessPartOptions partOptions)
        {
            this.filePath = filePath;
            this.options = options;
            this.partOptions = partOptions;
        }

        public void ConvertToCam(string camFilePath)
        {
            throw new NotSupportedException("The BeltaDex file's records and the CAM program they become (the marks, flange notches, slots and inboard parts the options name) are shown by no piece");
        }
    }
}
