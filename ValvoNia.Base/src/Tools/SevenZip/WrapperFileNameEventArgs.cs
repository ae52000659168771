/*
 * Carries the file name and percentage that SevenZipWrapper passes to FileCompressionStarted
 * subscribers; both are set at construction and exposed read-only.
 */
using System;

namespace ValvoNia.Base.Tools.SevenZip
{
    public class WrapperFileNameEventArgs : EventArgs
    {
        protected string fileNameInternal;
        protected int percentDoneInternal;

        public string FileName { get { return fileNameInternal; } }

        public int PercentDone { get { return percentDoneInternal; } }

        public WrapperFileNameEventArgs(int percentDone, string fileName)
        {
            fileNameInternal = fileName;
            percentDoneInternal = percentDone;
        }
    }
}
